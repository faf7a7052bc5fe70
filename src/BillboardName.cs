/*
 * Each frame rotates this object to match the main camera's forward and up directions, so it faces
 * the viewer.
 */
using UnityEngine;

public class BillboardName : MonoBehaviour
{
    public Camera cam;
    void Start()
    {
        cam=Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(transform.position + cam.transform.rotation*Vector3.forward, cam.transform.rotation*Vector3.up);
    }
}
