/*
 * Minimap marker placed at its target's position in Start and drawn only while detected. Detection
 * holds for good once the target's clue is collected or isLast is set. ItsMe sets it for 2
 * seconds, and so does staying inside a "rader"-tagged trigger. ItsMe also enlarges the marker to
 * 1.5 times its starting scale, and Update shrinks it back by 0.1 per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MinimapFollower : MonoBehaviour
{
    public GameObject target;
    float thisScale;

    bool isDetected=false;

    public bool isLast =false;
    // Start is called before the first frame update
    void Start()
    {
        thisScale=gameObject.transform.localScale.x;
        gameObject.transform.position=target.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so once the clue is collected the flag is set again each frame and the
        // 2-second timers can no longer hide the marker.
        if (target.GetComponent<BigBabyManager>().GetClueState()||isLast)
        {
            isDetected=true;
        }

        if (isDetected)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled=true;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().enabled=false;
        }

        // Starting from scale 1, ItsMe sets 1.5 and five frames bring it back to 1.0. The shrink
        // stops at the first value that is no longer above the starting scale.
        if (gameObject.transform.localScale.x>thisScale)
        {
            gameObject.transform.localScale-=new Vector3(0.1f, 0.1f, 0.1f);
        }
    }

    public void ItsMe()
    {
       Debug.Log("imhere");
       isDetected=true;
       gameObject.transform.localScale=new Vector3(thisScale*1.5f, thisScale*1.5f, thisScale*1.5f);
       // Each call starts its own timer. An earlier ItsMe's timer can therefore clear detection
       // less than 2 seconds after the latest call.
       StartCoroutine(AutoDisable());

    }

    private IEnumerator AutoDisable()
    {
        yield return new WaitForSeconds(2);
        isDetected=false;
    }

    void OnTriggerStay(Collider col)
    {
        if (col.CompareTag("rader"))
        {
            // A timer starts only when the marker is not already detected. While the marker stays
            // inside the trigger, detection clears every 2 seconds and is set again on the next
            // physics step.
            if (!isDetected)
            {
                isDetected=true;
                StartCoroutine(AutoDisable());
            }


        }
    }
}
