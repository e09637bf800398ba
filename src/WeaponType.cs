/*
 * Tags a GameObject with a Weapon value that other scripts read through type.
 */
using UnityEngine;


public class WeaponType : MonoBehaviour {

	public Weapon type;
}
