/*
 * Each frame reads this object's Slider value and shows one point per quarter. Values in (0, 0.25]
 * show one point, (0.25, 0.5] two, (0.5, 0.75] three, and (0.75, 1) four. Exactly 1 shows all
 * five, so 0.6 shows three points. At 0 or below, or above 1, no branch runs and the points keep
 * their previous state.
 */
using UnityEngine;
using UnityEngine.UI;

public class GaugePoint : MonoBehaviour
{
    
    public GameObject gp01;
    public GameObject gp02;
    public GameObject gp03;
    public GameObject gp04;
    public GameObject gp05;
        
    float gaugeValue;
   

    // Update is called once per frame
    void Update()
    {
        // Needs a Slider on this same GameObject, since it is looked up every frame.
        gaugeValue=gameObject.GetComponent<Slider>().value;

        if ( gaugeValue>0 && gaugeValue<=0.25f)
        {
            gp01.SetActive(true);
            gp02.SetActive(false);
            gp03.SetActive(false);
            gp04.SetActive(false);
            gp05.SetActive(false);
        }

        if ( gaugeValue>0.25f && gaugeValue<=0.5f)
        {
            gp01.SetActive(true);
            gp02.SetActive(true);
            gp03.SetActive(false);
            gp04.SetActive(false);
            gp05.SetActive(false);
        }

        if ( gaugeValue>0.5f && gaugeValue<=0.75f)
        {
            gp01.SetActive(true);
            gp02.SetActive(true);
            gp03.SetActive(true);
            gp04.SetActive(false);
            gp05.SetActive(false);
        }

        if ( gaugeValue>0.75f && gaugeValue<1f)
        {
            gp01.SetActive(true);
            gp02.SetActive(true);
            gp03.SetActive(true);
            gp04.SetActive(true);
            gp05.SetActive(false);
        }

        // Uses exact equality, so all five points appear only when the value is precisely 1.
        if ( gaugeValue==1f)
        {
            gp01.SetActive(true);
            gp02.SetActive(true);
            gp03.SetActive(true);
            gp04.SetActive(true);
            gp05.SetActive(true);
        }
    }
}
