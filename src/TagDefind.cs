/*
 * Holds tag strings as static fields for comparing against object tags.
 */
using UnityEngine;

public class TagDefind : MonoBehaviour {

    public static string TAG_LAND = "Land";
    public static string TAG_BLOOD = "Blood";

}
