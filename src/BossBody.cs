/*
 * Base body for bosses that maps stance calls onto Animator booleans named in Config. Walk and
 * Stand set the leg walk flag; the head switches between attack, normal and die. The methods are
 * virtual so subclasses can toggle objects instead.
 */
using UnityEngine;

public class BossBody : MonoBehaviour
{
    public Animator aniHead;
    public Animator aniLeg;
    public Animator aniHandLeft;
    public Animator aniHandRight;
    void Start()
    {

    }
    void Update()
    {

    }
    public virtual void Stand()
    {
        aniLeg.SetBool(Config.AniWalk, false);
    }
    public virtual void Walk()
    {
        aniLeg.SetBool(Config.AniWalk, true);

    }
    public virtual void HeadNormal()
    {
        aniHead.SetBool(Config.AniAttack, false);

    }
    public virtual void HeadDie()
    {
        // HeadDie clears the attack flag before setting the die flag.
        HeadNormal();
        aniHead.SetBool(Config.AniDie, true);

    }
    public virtual void HeadAttack()
    {
        aniHead.SetBool(Config.AniAttack, true);

    }
}
