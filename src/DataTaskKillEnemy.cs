/*
 * Component exposing a serializable KillEnemy entry that can be edited in the Inspector.
 */
using UnityEngine;

public class DataTaskKillEnemy : MonoBehaviour
{
    public KillEnemy killEnemy;

	
}
