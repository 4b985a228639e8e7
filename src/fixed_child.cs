/*
 * Keeps the object at its starting world rotation by restoring it after each frame's updates.
 */
using UnityEngine;

public class fixed_child : MonoBehaviour
{
    Quaternion rotation;

    void Awake()
    {
        // cache the quaternion value
        rotation = transform.rotation;
    }

    void LateUpdate()
    {
        transform.rotation = rotation;
    }

}
