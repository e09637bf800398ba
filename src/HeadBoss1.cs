using UnityEngine;

public class HeadBoss1 : MonoBehaviour
{
    public BossController bossController;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Called from outside this script, likely an animation event, to fire one shell.
    /// </summary>
    void InitBullet()
    {
        bossController.InitBullet(0);
    }
}
