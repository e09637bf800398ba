/*
 * Holds a WeaponPlayer reference and passes PlaySoundWeapon on to the player controller singleton.
 */
using UnityEngine;

public class HandWeapon : MonoBehaviour
{
    public WeaponPlayer weaponPlayer;
    //-----------------------
    //      FUNCITON METHOD
    //-----------------------

    private void PlaySoundWeapon()
    {
        PlayerController.Instance.PlaySoundWeapon();
    }
}
