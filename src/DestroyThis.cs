/*
 * Destroys the whole GameObject this component is attached to when selfDestory is called.
 */
using UnityEngine;

public class DestroyThis : MonoBehaviour
{
    public void selfDestory()
    {
        Destroy(gameObject);
    }
}
