/*
 * Switches the player body's visible hand weapon and drives its leg and hand animators. OnEnable
 * calls Init, which activates the hand matching the player controller's current weapon and caches
 * that hand's Animator. SwapHammer and SwapGun go through the same SelectWeapon path and also play
 * the change-weapon sound.
 */
using UnityEngine;

public class BodyController : MonoBehaviour
{
    public PlayerController playerController;
    public GameObject leg;
    public GameObject[] hand;
    public Animator aniLeg;
    public Animator aniHand;

    private void OnEnable()
    {
        Init();
    }

    public void LegStand()
    {
        aniLeg.SetBool("Walk", false);
    }
    public void HandActack()
    {
        aniHand.SetTrigger("ACTACK");
    }

    void Init()
    {
        SelectWeapon(playerController.weaponPlayer);
        // This runs after SelectWeapon and replaces any leg Animator assigned in the inspector
        // with the one on leg.
        aniLeg = leg.GetComponent<Animator>();
    }
    public void SwapHammer()
    {
        SelectWeapon(WeaponPlayer.Hammer);
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ChangeWeapon);
    }
    public void SwapGun()
    {
        SelectWeapon(WeaponPlayer.GunCon);
        Singleton<SoundManager>.Instance.PlayClip(SoundType.ChangeWeapon);

    }
    public void SelectWeapon(WeaponPlayer weaponIn)
    {
        // The weapon enum value is used directly as an index into hand, so each hand object must
        // sit at its enum position; exactly one stays active.
        for (int i = 0; i < hand.Length; i++)
        {
            if (i == (int)weaponIn)
            {
                hand[i].SetActive(true);
            }
            else
            {
                hand[i].SetActive(false);
            }
        }
        aniHand = hand[(int)weaponIn].GetComponent<Animator>();
        // The player's weapon is read back from the chosen hand's HandWeapon component, so that
        // component's value is what gets stored.
        playerController.weaponPlayer = hand[(int)weaponIn].GetComponent<HandWeapon>().weaponPlayer;
    }
}
