/*
 * Moves the locally owned player with the arrow keys and remembers the big baby whose collider it
 * last stayed in, so callers can read that big baby's gauge and name. Only the owned copy moves or
 * registers itself with GameManager; trigger handling runs on every copy.
 */
using UnityEngine;
using Photon.Pun;

namespace StarterAssets
{
    public class FirstPersonController : MonoBehaviour
    {
        public float MoveSpeed = 4.0f;

        private bool isMine;
        private BigBabyManager bbManager;

        void Start()
        {
            isMine = GetComponent<PhotonView>().IsMine;
            if (isMine)
            {
                GameManager.GetInstance().localPlayer = this;
            }
        }

        void Update()
        {
            if (!isMine)
            {
                return;
            }

            Vector3 move = Vector3.zero;
            if (Input.GetKey(KeyCode.UpArrow))
            {
                move += transform.forward;
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                move -= transform.forward;
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                move += transform.right;
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                move -= transform.right;
            }
            // If forward and right are perpendicular unit vectors, two keys give a longer step: at
            // 4 units per second, Up and Right move about 0.19 units per 1/30 s frame, against
            // 0.13 for one key.
            transform.position += move * MoveSpeed * Time.deltaTime;
        }

        void OnTriggerStay(Collider other)
        {
            BigBabyManager bb = other.GetComponent<BigBabyManager>();
            if (bb != null)
            {
                bbManager = bb;
                bbManager.SetGage();
            }
        }

        void OnTriggerExit(Collider other)
        {
            if (bbManager != null && other.gameObject == bbManager.gameObject)
            {
                bbManager = null;
            }
        }

        public bool GetBigBaby()
        {
            return bbManager != null;
        }

        public BigBabyManager GetBbManager()
        {
            return bbManager;
        }

        /// <summary>
        /// Throws when no big baby is stored, so check GetBigBaby first.
        /// </summary>
        public float GetBbGauge()
        {
            return bbManager.GetGage();
        }

        public string GetBbName()
        {
            return bbManager.GetName();
        }
    }
}
