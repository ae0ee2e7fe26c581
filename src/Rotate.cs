/*
 * Spins the object about its local z axis, subtracting speed degrees about every 1/60 second while
 * it is enabled.
 */
using UnityEngine;
using System.Collections;

public class Rotate : MonoBehaviour
{
    public float speed = 0;
    Transform trans;
    Vector3 rotation;

    void OnEnable()
    {
        // OnEnable runs before Start on the first enable, but the coroutine waits before its first
        // step, so trans is already set when it is used. Disabling the object stops the coroutine,
        // and enabling it starts the coroutine again.
        StartCoroutine("UpdateRotate");
    }

    void Start()
    {
        trans = transform;
        rotation = trans.localRotation.eulerAngles;
    }

    IEnumerator UpdateRotate()
    {
        while (true)
        {
            // A wait cannot end more than once per frame, so below 60 fps the spin slows with the
            // frame rate.
            yield return new WaitForSeconds(1.0f / 60.0f);
            rotation.z -= speed;
            trans.localRotation = Quaternion.Euler(rotation);
        }
    }
}
