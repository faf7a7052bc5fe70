/*
 * Destroys the whole GameObject this component is attached to when alretClose is called.
 */
using UnityEngine;

public class DestroyAlert : MonoBehaviour
{
    public void alretClose()
    {
        Destroy(gameObject);
    }
}
