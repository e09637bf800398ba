using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the game the way the engine does (settings, first scene) and runs the typed commands that
/// stand in for the player's keys, taps and drags and for the screen.
/// </summary>
public static class HostGame
{
    /// <summary>
    /// Buttons whose handler takes an argument that the scene does not fix: `click NAME ARG` calls these.
    /// </summary>
    public static Dictionary<string, Action<string>> ArgButtons = new Dictionary<string, Action<string>>();

    static bool slashBuilt;

    /// <summary>
    /// Resets the engine, applies the project settings, loads SlashScreen and runs frames until it is built.
    /// prefsFile null keeps PlayerPrefs in memory.
    /// </summary>
    public static void Start(string prefsFile)
    {
        Engine.Reset();
        ArgButtons.Clear();
        PlayerPrefs.FilePath = prefsFile;
        Settings.Apply();
        SceneManager.sceneLoaded += OnSceneLoaded;
        slashBuilt = false;
        SceneManager.LoadSceneAsync("SlashScreen");
        while (!slashBuilt)
            Engine.Frame();
    }

    /// <summary>
    /// Builds each scene's objects when the engine has loaded it, as the scene file would.
    /// </summary>
    static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "SlashScreen":
                SlashScene.Build();
                slashBuilt = true;
                break;
            case "Menu":
                MenuScene.Build();
                break;
            case "Game":
                GameScene.Build();
                break;
        }
    }

    /// <summary>
    /// Runs one typed command; false on quit or when the game asked to quit.
    /// </summary>
    public static bool Execute(string line)
    {
        string[] word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0)
            return !Engine.QuitRequested;
        switch (word[0])
        {
            case "frames":
                int n = word.Length > 1 ? int.Parse(word[1]) : 1;
                for (int i = 0; i < n && !Engine.QuitRequested; i++)
                    Engine.Frame();
                break;
            case "hold":
            case "release":
            case "press":
                KeyCode key;
                if (word.Length < 2 || !Enum.TryParse(word[1], true, out key))
                {
                    Console.Out.WriteLine("unknown key: " + (word.Length > 1 ? word[1] : ""));
                    break;
                }
                Input.SetKey(key, word[0] != "release");
                if (word[0] == "press")
                {
                    Engine.Frame();
                    Input.SetKey(key, false);
                }
                break;
            case "click":
                if (word.Length > 1)
                    Click(word[1], word.Length > 2 ? word[2] : null);
                break;
            case "drag":
                if (word.Length > 3)
                    Drag(word[1], Number(word[2]), Number(word[3]));
                break;
            case "show":
                Show(word.Length > 1 ? word[1] : null);
                break;
            case "quit":
                return false;
            default:
                Console.Out.WriteLine("unknown command: " + word[0] + " (frames, hold, release, press, click, drag, show, quit)");
                break;
        }
        return !Engine.QuitRequested;
    }

    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Active objects of that name (all of them for null), in the order the screen draws them: the scene
    /// roots in creation order, each object before its children, so what comes later lies on top.
    /// </summary>
    static List<GameObject> FindActive(string name)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in Engine.Roots())
            FindActive(root.transform, name, found);
        return found;
    }

    static void FindActive(Transform t, string name, List<GameObject> found)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        if (name == null || t.gameObject.name == name)
            found.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++)
            FindActive(t.GetChild(i), name, found);
    }

    static void Click(string name, string arg)
    {
        Button button = null;
        foreach (GameObject go in FindActive(name))
        {
            Button b = go.GetComponent<Button>();
            if (b != null && (button == null || (b.enabled && b.interactable)))
                button = b;
        }
        if (button == null)
        {
            Console.Out.WriteLine("click: no active button named " + name);
            return;
        }
        if (!button.enabled || !button.interactable)
        {
            Console.Out.WriteLine("click: " + name + " is not interactable");
            return;
        }
        string cover = CoveredBy(button.gameObject);
        if (cover != null)
        {
            Console.Out.WriteLine("click: " + name + " is covered by " + cover);
            return;
        }
        if (arg != null && ArgButtons.ContainsKey(name))
            ArgButtons[name](arg);
        else
            button.onClick.Invoke();
    }

    /// <summary>
    /// The topmost active Cover over that object: a screen cover drawn after it, or a cover over that object
    /// alone; null when nothing covers it.
    /// </summary>
    static string CoveredBy(GameObject target)
    {
        string cover = null;
        bool after = false;
        foreach (GameObject go in FindActive(null))
        {
            after |= go == target;
            Cover c = go.GetComponent<Cover>();
            if (c != null && (c.over == null ? after : c.over == target))
                cover = go.name;
        }
        return cover;
    }

    static void Drag(string name, float dx, float dy)
    {
        ScrollRect scroll = null;
        foreach (GameObject go in FindActive(name))
            scroll = scroll ?? go.GetComponent<ScrollRect>();
        if (scroll == null)
        {
            Console.Out.WriteLine("drag: no active scroll view named " + name);
            return;
        }
        PointerEventData data = new PointerEventData();
        scroll.OnBeginDrag(data);
        Vector2 p = scroll.normalizedPosition;
        scroll.normalizedPosition = new Vector2(p.x + dx, p.y + dy);
        scroll.OnEndDrag(data);
    }

    /// <summary>
    /// The renderer's stand-in: the active objects (all, or those under NAME) as an indented tree.
    /// </summary>
    static void Show(string name)
    {
        if (name == null)
        {
            Console.Out.WriteLine("scene " + SceneManager.GetActiveScene().name);
            foreach (GameObject root in Engine.Roots())
                Show(root.transform, 0);
            return;
        }
        List<GameObject> found = FindActive(name);
        if (found.Count == 0)
            Console.Out.WriteLine("show: no active object named " + name);
        foreach (GameObject go in found)
            Show(go.transform, 0);
    }

    static void Show(Transform t, int depth)
    {
        GameObject go = t.gameObject;
        if (!go.activeInHierarchy)
            return;
        Console.Out.WriteLine(new string(' ', depth * 2) + go.name + Details(go));
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), depth + 1);
    }

    /// <summary>
    /// What the screen would show of one object, empty details left out.
    /// </summary>
    static string Details(GameObject go)
    {
        string s = "";
        Text text = go.GetComponent<Text>();
        if (text != null && !string.IsNullOrEmpty(text.text))
            s += " \"" + text.text.Replace("\n", "|") + "\"";
        Image image = go.GetComponent<Image>();
        if (image != null && image.enabled)
        {
            if (image.sprite != null)
                s += " img:" + image.sprite.name;
            if (image.fillAmount < 1)
                s += " fill:" + Num(image.fillAmount);
            Color c = image.color;
            if (c.r < 1 || c.g < 1 || c.b < 1 || c.a < 1)
                s += " color:" + Colour(c);
        }
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null && sprite.enabled && sprite.sprite != null)
            s += " sprite:" + sprite.sprite.name;
        Button button = go.GetComponent<Button>();
        if (button != null)
            s += button.enabled && button.interactable ? " [button]" : " [button off]";
        ScrollRect scroll = go.GetComponent<ScrollRect>();
        if (scroll != null)
            s += " [scroll " + Num(scroll.normalizedPosition.x) + "," + Num(scroll.normalizedPosition.y) + "]";
        Animator animator = go.GetComponent<Animator>();
        if (animator != null && !string.IsNullOrEmpty(animator.state))
            s += " anim:" + animator.state;
        foreach (AudioSource source in go.GetComponents<AudioSource>())
        {
            if (source.isPlaying && source.clip != null)
                s += " playing:" + source.clip.name;
            else if (source.lastClip != null)
                s += " sound:" + source.lastClip.name;
        }
        ParticleSystem particles = go.GetComponent<ParticleSystem>();
        if (particles != null && particles.isPlaying)
            s += " particles";
        // The position only where it differs from the parent's.
        Vector3 p = go.transform.position;
        Transform parent = go.transform.parent;
        if (p != (parent == null ? Vector3.zero : parent.position))
            s += " at(" + Num(p.x) + "," + Num(p.y) + ")";
        Vector3 scale = go.transform.localScale;
        if (scale.x != 1 || scale.y != 1)
            s += " scale(" + Num(scale.x) + "," + Num(scale.y) + ")";
        return s;
    }

    static string Num(float f)
    {
        return f.ToString("0.##", CultureInfo.InvariantCulture);
    }

    static string Colour(Color c)
    {
        return "(" + Num(c.r) + "," + Num(c.g) + "," + Num(c.b) + "," + Num(c.a) + ")";
    }
}

/// <summary>
/// Marks what covers the screen under it (a full-screen panel or dialog), or with over set, that one object
/// alone; a covered button takes no click.
/// </summary>
public class Cover : MonoBehaviour
{
    public GameObject over;
}
