/*
 * Holds a per-object gauge that grows by a tenth of the frame time on each SetGage call, so about
 * ten seconds of calls take it from 0 to 1. Each call copies the value into the Animator "State"
 * float and shows the clue button once it reaches 1. ClueDone marks the clue as collected seven
 * seconds later, and other scripts read that through GetClueState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BigBabyManager : MonoBehaviour
{
    public string bbName;
    public int bbNumber;
    private float bbGauge;
    public GameObject clueButton;
    public bool isClueDone=false;
    public void SetGage()
    {
        bbGauge+=Time.deltaTime/10;

        GetComponent<Animator>().SetFloat("State",bbGauge);

        if (bbGauge>=1)
        {
            clueButton.SetActive(true);
        }
    }

    public void ClueDone()
    {
        StartCoroutine(SetClueDone());
    }

    IEnumerator SetClueDone()
    {
        yield return new WaitForSeconds(7f);
        isClueDone=true;
    }

    public bool GetClueState()
    {
        return isClueDone;
    }
    public string GetName()
    {
        return bbName;
    }
    public float GetGage()
    {
        return bbGauge;
    }
    
}
