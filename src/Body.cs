using UnityEngine;

/// <summary>
/// Stats shared by the player, zombie, dog and boss controllers; each controller fills and uses
/// them itself.
/// </summary>
public class Body : MonoBehaviour
{
    public string myName;
    public int level;
    public float hp;
    public float damage;
    public float moveSpeed;
    public float attackSpeed;
    public int coin;
    public int score;
    public float experience;
    public bool isDie;
    public bool isAttack;
    public bool isLeft;
}
