using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The person to protect in a Protect mission: walks right toward its gate; the game is over when
/// its hp reaches 0, and reaching the gate finishes the protect task.
/// </summary>
public class PepeolCareControl : Singleton<PepeolCareControl>
{
    public float hp;
    public float hpMax;
    public float speed;
    public Image imgHp;

    /// <summary>
    /// TaskProtect.StartGame activates it; the hp comes from the protect task.
    /// </summary>
    void OnEnable()
    {
        hpMax = TaskManager.instance.taskProtect.protect.hp;
        hp = hpMax;
        imgHp.fillAmount = 1;
    }

    void Update()
    {
        if (hp > 0)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
        }
    }

    public void Hurt(float damage)
    {
        // Hits after death change nothing, so the game is over only once.
        if (hp <= 0)
        {
            return;
        }
        hp -= damage;
        if (hp <= 0)
        {
            hp = 0;
            GameManager_Controll.Instance.Gameover();
        }
        imgHp.fillAmount = hp / hpMax;
    }

    /// <summary>
    /// Through the gate the person is out of reach, so it leaves the scene.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == LayerDefind.GATE_PEOPLE)
        {
            TaskManager.instance.taskProtect.FinishTask();
            gameObject.SetActive(false);
        }
    }
}
