/*
 * Turns this object every frame to face the first camera found, searching again while none is
 * cached.
 */
using UnityEngine;

public class BillName : MonoBehaviour
{
    private Camera cam;

    void Update()
    {
        if (cam == null)
        {
            cam = FindObjectOfType<Camera>();
        }
        else
        {
            transform.LookAt(cam.transform);
        }

    }
}
