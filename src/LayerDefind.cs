/*
 * Caches Unity layer indices looked up by name, for comparing with a collider's gameObject.layer,
 * plus one tag string. NameToLayer returns -1 for a layer name that is not defined, and such a
 * value matches no object.
 */
using UnityEngine;

public class LayerDefind : MonoBehaviour {

	public static int PLAYER = LayerMask.NameToLayer("Player"); 
	public static int ZOMBIE = LayerMask.NameToLayer("Zombie"); 
	public static int BULLET = LayerMask.NameToLayer("Bullet");
	public static int LAND = LayerMask.NameToLayer("Land");
	public static int COIN = LayerMask.NameToLayer("Coin");
	public static int BOX_AMMOR = LayerMask.NameToLayer("Ammor");
	public static int ROCKETHELICOPTER = LayerMask.NameToLayer("RocketHelicopter");
	public static int PEOPLE = LayerMask.NameToLayer("People");
	public static int GATE_PEOPLE = LayerMask.NameToLayer("GatePeople");
	public static int BULLET_ENEMY = LayerMask.NameToLayer("BulletEnemy");
	public static string TAG_EXPLOSION = "Explosion";
}
