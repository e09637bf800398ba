/*
 * Its Start and Update are empty, so the component adds no behaviour.
 */
using UnityEngine;

public class BulletBoss3 : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
