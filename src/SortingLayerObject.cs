/*
 * Copies the y position into z when enabled, so depth follows height.
 */
using UnityEngine;

public class SortingLayerObject : MonoBehaviour {

    void OnEnable() {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y);
    }
}
