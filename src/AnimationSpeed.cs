/*
 * Each frame sets the Animator speed to 1 minus the BigBabyManager gauge, so a gauge of 0.3 gives
 * speed 0.7. Once the speed is no longer above 0, it is held at 0.
 */
using UnityEngine;

public class AnimationSpeed : MonoBehaviour
{
    private Animator ani;
    private BigBabyManager bbManager;

    void Start()
    {
        ani=GetComponent<Animator>();
        bbManager=GetComponent<BigBabyManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (ani.speed>0)
        {
            ani.speed= 1-bbManager.GetGage();
        }
        else
        {
            ani.speed= 0;
        }
       
    }
}
