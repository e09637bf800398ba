/*
 * Toggles which leg and head objects of an enemy body are visible. Walk shows the walking legs
 * with the plain head, Stand shows the standing legs with the attacking head, and Actack has an
 * empty body.
 */
using UnityEngine;

public class BodyEnemy : MonoBehaviour
{
    public Animator aniHandLeft;
    public Animator aniHandRight;

    public GameObject legStand;
    public GameObject legWalk;
    public GameObject headAttack;
    public GameObject headNone;
    public void Walk()
    {
        legWalk.SetActive(true);
        legStand.SetActive(false);
        headAttack.SetActive(false);
        headNone.SetActive(true);

    }
    public void Stand()
    {
        legWalk.SetActive(false);
        legStand.SetActive(true);
        headAttack.SetActive(true);
        headNone.SetActive(false);
    }
    public void Actack()
    {

    }
}
