/*
 * Component holding an ObjectTaskTime of minutes and seconds, editable in the Inspector.
 */
using UnityEngine;

public class DataTaskTime : MonoBehaviour
{
    public ObjectTaskTime taskTime;

	
}
