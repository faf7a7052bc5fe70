/*
 * Bobs the object up and down about its starting local position: with the defaults, by 0.05 units
 * each way, one cycle every π seconds.
 */
using UnityEngine;

public class Wave : MonoBehaviour
{
    public float amplitude = 0.05f;
    public float speed = 2f;
    private Vector3 startPosition;

    void Start()
    {
        startPosition = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        transform.localPosition = startPosition + Vector3.up * (Mathf.Sin(Time.time * speed) * amplitude);
    }
}
