/*
 * Animates a marker that waits one second after being enabled, then flies toward the kill-zombie
 * task panel and disappears on arrival, triggering that panel's Play animation.
 */
using UnityEngine;

public class PointControl : MonoBehaviour
{
    private GameObject objTarget;
    public float speed;
    public ParticleSystem effect;
    private bool isMove;
    private void Start()
    {
        objTarget = GameManager_Controll.Instance.uiManager.infoTaskKillZombie;
    }
    /// <summary>
    /// CancelInvoke keeps a re-enabled marker from having two pending starts, and the sprite and
    /// animator stay hidden until StartMove runs.
    /// </summary>
    private void OnEnable()
    {
        isMove = false;
        GetComponent<Animator>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
        CancelInvoke("StartMove");
        Invoke("StartMove", 1f);
    }

    void Update()
    {
        if (!isMove)
            return;
        // Both points are flattened to z = 0 so only x and y distance counts, and arrival within
        // 0.2 units ends the flight.
        Vector3 _posTarget = new Vector3(objTarget.transform.position.x, objTarget.transform.position.y, 0);
        float distance = Vector3.Distance(new Vector3(transform.position.x, transform.position.y, 0), _posTarget);
        if (distance < 0.2f)
        {
            isMove = false;
            this.gameObject.SetActive(false);
            if (objTarget.GetComponent<Animator>() != null)
            {
                objTarget.GetComponent<Animator>().SetTrigger("Play");
            }            
        }
        else
        {
            transform.position = Vector3.MoveTowards(new Vector3(transform.position.x, transform.position.y, 0), _posTarget, speed * Time.deltaTime);
        }

        // Hides itself whenever the task panel is inactive.
        if (!GameManager_Controll.Instance.uiManager.infoTaskKillZombie.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
    }

    void StartMove()
    {
        isMove = true;
        GetComponent<SpriteRenderer>().enabled = true;
        GetComponent<Animator>().enabled = true;
        effect.Play();
    }
}
