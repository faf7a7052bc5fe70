/*
 * Runs a step-by-step key tutorial. Update is a state machine in which states 0 to 15 each blink
 * one hint object and wait for its key: the four arrows, then A, C, D, E, G, I, L, M, R, T and Z,
 * then Space. State 16 blinks TEXT and waits for any typed character, then deactivates this whole
 * object and TEXT. The blink coroutine started in Start flips the shared isBlink flag about every
 * 0.3 seconds, and whichever state is current copies that flag into its hint object's visibility.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClueKeyboard : MonoBehaviour
{
    public GameObject kA;
    public GameObject kC;
    public GameObject kD;
    public GameObject kE;
    public GameObject kG;
    public GameObject kI;
    public GameObject kL;
    public GameObject kM;
    public GameObject kR;
    public GameObject kT;
    public GameObject kZ;
    public GameObject TEXT;
    public GameObject Up;
    public GameObject Down;
    public GameObject Left;
    public GameObject Right;
    public GameObject Space;
        
    /// <summary>
    /// Flipped by the blink coroutine. The current state's hint object mirrors it, which makes that
    /// hint flash on and off.
    /// </summary>
    private bool isBlink=false;
    /// <summary>
    /// Indexes the step in Update and only ever goes up by one. Keys must therefore be pressed in
    /// the listed order, and pressing a later key early does nothing.
    /// </summary>
    private int state =0;

    



    // Start is called before the first frame update
    void Start()
    {
        // Started by name so that blink can restart itself the same way. The 0.3f becomes
        // delayTime.
        StartCoroutine("blink",.3f);
    }

    // Update is called once per frame
    void Update()
    {
        // Only the current state's key is checked. GetKeyDown is true only on the frame the key
        // goes down, so holding a key advances just one step.
        switch (state)
        {
            case 0 :
                Up.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    // Turned off explicitly because later states never touch this object again.
                    // Without this it would stay in whatever blink phase it was in when the key
                    // was pressed.
                    Up.SetActive(false);
                    state++;
                }
            break;

            case 1 :
                Down.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    Down.SetActive(false);
                    state++;
                }
            break;
            
            case 2 :
                Left.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    Left.SetActive(false);
                    state++;
                }
            break;

            case 3 :
                Right.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                    Right.SetActive(false);
                    state++;
                }
            break;

            case 4 :
                // From this state on, the hints are letter keys, in alphabetical order.
                kA.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.A))
                {
                    kA.SetActive(false);
                    state++;
                }
            break;

            case 5 :
                kC.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.C))
                {
                    kC.SetActive(false);
                    state++;
                }
            break;

            case 6 :
                kD.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.D))
                {
                    kD.SetActive(false);
                    state++;
                }
            break;

            case 7 :
                kE.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.E))
                {
                    kE.SetActive(false);
                    state++;
                }
            break;

            case 8 :
                kG.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.G))
                {
                    kG.SetActive(false);
                    state++;
                }
            break;

            case 9 :
                kI.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.I))
                {
                    kI.SetActive(false);
                    state++;
                }
            break;

            case 10 :
                kL.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.L))
                {
                    kL.SetActive(false);
                    state++;
                }
            break;

            case 11 :
                kM.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.M))
                {
                    kM.SetActive(false);
                    state++;
                }
            break;

            case 12 :
                kR.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.R))
                {
                    kR.SetActive(false);
                    state++;
                }
            break;

            case 13 :
                kT.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.T))
                {
                    kT.SetActive(false);
                    state++;
                }
            break;

            case 14 :
                kZ.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.Z))
                {
                    kZ.SetActive(false);
                    state++;
                }
            break;

            case 15 :
                Space.SetActive(isBlink);
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    Space.SetActive(false);
                    state++;
                }
            break;

            case 16 :
                TEXT.SetActive(isBlink);
                // Input.inputString holds the characters typed this frame, so any key that
                // produces a character ends the tutorial. Keys that type nothing leave the string
                // empty and are ignored.
                if (Input.inputString!="")
                {    
                  // Deactivating this GameObject stops its Update calls and its running blink
                  // coroutine. TEXT is hidden explicitly as well.
                  gameObject.SetActive(false);
                  TEXT.SetActive(false);
               }
            break;


            

        }


        
        
    }



    // 아래의 blink함수는 
    //delayTime만큼 기다렸다가
    //isBlink의 값을 바꿔줍니다
    IEnumerator blink(float delayTime)
    {
        // Flips the flag, waits, then starts a fresh copy of itself. This gives an endless toggle
        // loop with one new coroutine per cycle, which stops only when the object is disabled or
        // destroyed.
        isBlink = !isBlink;
        yield return new WaitForSeconds(delayTime);
        StartCoroutine("blink", delayTime);
    }

}
