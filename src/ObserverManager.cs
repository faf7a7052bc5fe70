/*
 * Switches between an online and an offline look. Online sets "isOnline" true on both animators
 * and shows bodyOnline, and Offline does the reverse. Key 9 calls Online and key 0 calls Offline.
 * With isDemoOnline set, Online runs every frame, so the effect of key 0 is undone on the next
 * frame.
 */
using UnityEngine;

public class ObserverManager : MonoBehaviour
{
    public GameObject bodyOnline;
    public GameObject bodyOffline;
    public Animator ani_u;
    public Animator ani_me;
    public bool isDemoOnline =false;

    // Update is called once per frame
    void Update()
    {
        if (isDemoOnline)
        {
            Online();
        }

        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
           Online();
        }

        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
           Offline();
        }
    }

    public void Online()
    {
        // An animator that is inactive or disabled is skipped and keeps its previous "isOnline"
        // value.
        if (ani_u.isActiveAndEnabled)
        {
            ani_u.SetBool("isOnline", true);
        }
      
        
        if (ani_me.isActiveAndEnabled)
        {
            ani_me.SetBool("isOnline", true);
        }
        
        bodyOnline.SetActive(true);
        bodyOffline.SetActive(false);
    }

    public void Offline()
    {
        if (ani_u.isActiveAndEnabled)
        {
            ani_u.SetBool("isOnline", false);
        }
 
        
        if (ani_me.isActiveAndEnabled)
        {
            ani_me.SetBool("isOnline", false);
        }
        
        bodyOnline.SetActive(false);
        bodyOffline.SetActive(true);
    }

}
