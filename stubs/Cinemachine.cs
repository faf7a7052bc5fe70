// Stand-in for Cinemachine's virtual camera: each frame the main camera takes the followed target's place.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform Follow;

        void Update()
        {
            if (Follow != null)
            {
                Camera.main.transform.position = Follow.position;
                Camera.main.transform.rotation = Follow.rotation;
            }
        }
    }
}
