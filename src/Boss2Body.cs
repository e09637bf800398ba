using UnityEngine;

/// <summary>
/// Boss 2 shows separate leg objects instead of a leg animator, and has no head states.
/// </summary>
public class Boss2Body : BossBody
{
    public GameObject legWalk;
    public GameObject legStand;
    public Animator aniBody;
    public ParticleSystem effect;
    public Boss2Controller boss2Controller;
    // Start is called before the first frame update
    void Start()
    {
        Walk();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public override void Stand()
    {
        legWalk.SetActive(false);
        legStand.SetActive(true);
    }
    public override void Walk()
    {
        legStand.SetActive(false);
        legWalk.SetActive(true);
    }
    public override void HeadNormal()
    {
    }
    public override void HeadDie()
    {
    }

    public void Attack()
    {
        aniBody.SetTrigger("Attack");
    }

    /// <summary>
    /// Animation event of the attack clip: camera shake plus effect.
    /// </summary>
    void Shake()
    {
        ShakeCamera.Instance.Shake();
        effect.Play();
    }
    /// <summary>
    /// Lets the controller move, turn and pick the next action again.
    /// </summary>
    public void FinishAttack()
    {
        boss2Controller.isFinishAttack = true;
    }

}
