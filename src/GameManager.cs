/*
 * Per-scene controller reached through GetInstance. Each frame it does the following. It points
 * the Cinemachine camera at the local player once that player exists. It shows the player's
 * big-baby name and gauge. On a click at full gauge it records the clue in isClueDone and opens it
 * by one of four routes: a long transition (ClueViewer), a short one (ClueViewer2), or the paper
 * and antiserum camera glides, which repeat every frame until ClueClose clears their flags. It
 * also lights inventory slots for collected clues and pings minimap markers by typed letter. When
 * every clue is done, it shows the last clue and quits once that video ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using StarterAssets;
using Photon.Pun;
using UnityEngine.UI;
using UnityEngine.Video;
using Cinemachine;
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened GameManager is the one GetInstance returns;
    /// before any Awake it returns null.
    /// </summary>
    private static GameManager instance;


    public GameObject bbGauge;
    public GameObject bbName;

    /// <summary>
    /// Matched by index with cluesInInventory, so that array needs at least as many entries as this
    /// one.
    /// </summary>
    public BigBabyManager[] bigbabies;

    public GameObject[] cluesInInventory;
    public MinimapFollower cluesID_A;
    public MinimapFollower cluesID_R;
    public MinimapFollower cluesID_T;
    public MinimapFollower cluesID_I;
    public MinimapFollower cluesID_L;
    public MinimapFollower cluesID_Z;
    public MinimapFollower cluesID_M;
    public MinimapFollower cluesID_E;
    public MinimapFollower cluesID_F;
    public MinimapFollower cluesID_C;
    public MinimapFollower cluesID_D;

    public GameObject lastClue;
    public GameObject lastClueVideo;
    public GameObject lastClueIndicator;

    /// <summary>
    /// One flag per clue, indexed by bbNumber and set by the ClueViewer methods. When all flags are
    /// true the last clue appears. The array's length also decides which bbNumbers take the normal
    /// click path in Update.
    /// </summary>
    [SerializeField]
    bool[] isClueDone;

    /// <summary>
    /// Indexed by clue number, the same way as isClueDone.
    /// </summary>
    public GameObject[] clues;

    public GameObject transitionSequenceImage;
    public RenderTexture videoTrasitionRT;
    public RenderTexture videoClueRT;

    public FirstPersonController localPlayer;

    /// <summary>
    /// True while a clue or the inventory is open, which blocks a click from opening another clue.
    /// InventoryToggle also writes this flag.
    /// </summary>
    public bool isClueShow;


    public CinemachineVirtualCamera cam;

    public bool isMine;
    private bool isPunInit = false;

    // paper effect ------------------
    public bool isPaperTransition = false;
    public GameObject paperPosition;
    // --------------------------------
    
    //anti clue
    public bool isAntiTransition = false;
    public GameObject antiPosition;

    

    

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        
        if(!isPunInit)
        {
            // While localPlayer or its first child is missing, this access throws. The exception
            // is swallowed and the attempt repeats every frame until it succeeds once.
            try
            {
                cam.Follow=localPlayer.transform.GetChild(0).transform;
                isPunInit=true;
                
            }
            catch(System.Exception)
            {
            }

        }
    
        if (localPlayer!=null)
        {
            if (localPlayer.GetBigBaby())
            {
                
                bbGauge.SetActive(true);
                bbName.SetActive(true);

                // The gauge slider and the label are shown only while localPlayer.GetBigBaby() is
                // true.
                bbGauge.GetComponent<Slider>().value=localPlayer.GetBbGauge();
                if (localPlayer.GetBbGauge()>=1)
                {
                    // A bbNumber inside isClueDone's range takes this path. Any larger number goes
                    // to the else branch, which reacts only to bbNumber 10.
                    if (localPlayer.GetBbManager().bbNumber<isClueDone.Length)
                    {
                        if (!isClueDone[localPlayer.GetBbManager().bbNumber])
                        {
                            bbName.GetComponent<Text>().text="Click";
                        }
                        else
                        {
                            bbName.GetComponent<Text>().text="collected";
                        }

                        // Fires only on the frame the left button goes down, and only when no clue
                        // or inventory is open. A clue already marked done is not reopened.
                        if (Input.GetMouseButtonDown(0)&&!isClueShow)
                        {   
                            if (!isClueDone[localPlayer.GetBbManager().bbNumber])
                            {
                                Debug.Log("mouse down");
                                // Starts BigBabyManager's 7-second delay. After it, that baby's
                                // clue state turns true and the loop below lights its inventory
                                // slot.
                                localPlayer.GetBbManager().ClueDone();
                                // Routing: 0, 2 and 3 take the short transition, 9 the paper
                                // glide, 8 the antiserum glide, and every other number the
                                // 6-second transition. For example, bbNumber 5 leads to
                                // ClueViewer(5).
                                if (localPlayer.GetBbManager().bbNumber==0
                                || localPlayer.GetBbManager().bbNumber==2
                                || localPlayer.GetBbManager().bbNumber==3)
                                {
                                ClueViewer2(localPlayer.GetBbManager().bbNumber);
                                }
                                else if (localPlayer.GetBbManager().bbNumber==9)
                                {
                                    // This only raises the flag; the glide itself runs from the
                                    // isPaperTransition check below on this frame and every later
                                    // one.
                                    isPaperTransition=true;
                                }
                                else if (localPlayer.GetBbManager().bbNumber==8)
                                {
                                    isAntiTransition=true;
                                }
                                else
                                {
                                ClueViewer(localPlayer.GetBbManager().bbNumber);
                                }

                                
                            }
                        }
                    }
                    else
                     {
                        // Here bbNumber is at least isClueDone.Length and only 10 reacts. It never
                        // shows "collected", and because bbNumber is 10 the routing below always
                        // ends in ClueViewer(10).
                        if (localPlayer.GetBbManager().bbNumber==10)
                        {
                            bbName.GetComponent<Text>().text="Click";
                        }

                        if (Input.GetMouseButtonDown(0)&&!isClueShow&&localPlayer.GetBbManager().bbNumber==10)
                        {   
                                localPlayer.GetBbManager().ClueDone();
                                if (localPlayer.GetBbManager().bbNumber==0
                                || localPlayer.GetBbManager().bbNumber==2
                                || localPlayer.GetBbManager().bbNumber==3)
                                {
                                ClueViewer2(localPlayer.GetBbManager().bbNumber);
                                }
                                else if (localPlayer.GetBbManager().bbNumber==9)
                                {
                                    isPaperTransition=true;
                                }
                                else if (localPlayer.GetBbManager().bbNumber==8)
                                {
                                    isAntiTransition=true;
                                }
                                else
                                {
                                ClueViewer(localPlayer.GetBbManager().bbNumber);
                                }
                                
                        }
                     }
                }
                else
                {
                    // Until the gauge is full, the label shows the baby's name instead of a
                    // prompt.
                    bbName.GetComponent<Text>().text=localPlayer.GetBbName();
                }
                


            }
            else
            {
                bbGauge.SetActive(false);
                bbName.SetActive(false);
            }

            // Each frame's call moves the camera 1% closer to its target, so these checks must run
            // every frame for the glide to progress.
            if (isPaperTransition)
            {
                ClueViewerPaper();
            }

            if (isAntiTransition)
            {
                ClueViewerAnti();
            }
        }

        // Only switches slots on and never back off, so a collected clue stays in the inventory.
        for(int i=0; i<bigbabies.Length; i++)
        {
            if (bigbabies[i].GetClueState())
            {
                cluesInInventory[i].SetActive(true);
            }
            
        }
            


         // Holds all characters typed this frame. The switch matches only when exactly one
         // character arrives, so two letters in the same frame match nothing.
         string keyboardInput = Input.inputString;
    
     
   

     // Each letter, in either case, pings its minimap marker, and ItsMe enlarges that marker
     // briefly.
     switch(keyboardInput)
     {
         case "A":
         case "a":
            cluesID_A.ItsMe();
        break;

         case "R":
         case "r":
            cluesID_R.ItsMe();
        break;

         case "T":
         case "t":
            cluesID_T.ItsMe();
        break;

         case "I":
         case "i":
            cluesID_I.ItsMe();
        break;

         case "L":
         case "l":
           cluesID_L.ItsMe();
        break;

         case "Z":
         case "z":
            cluesID_Z.ItsMe();
        break;

         case "M":
         case "m":
            cluesID_M.ItsMe();
        break;

         case "E":
         case "e":
            cluesID_E.ItsMe();
        break;

         case "F":
         case "f":
            cluesID_F.ItsMe();
            break;

         case "C":
         case "c":
            cluesID_C.ItsMe();
            break;

         case "D":
         case "d":
            cluesID_D.ItsMe();
            break;


        default:
        break;

     }


    // Starts true and turns false at the first unfinished clue. An empty isClueDone array
    // therefore counts as all done.
    bool isAllClueDone=true;

    foreach (bool x in isClueDone)
    {
       if (!x)
       {
            isAllClueDone=false;
        break;
          
       }

       
    }

    if (isAllClueDone)
    {
        // Both stay active once every flag is true, since no code here turns them off again.
        lastClueIndicator.SetActive(true);
        lastClue.SetActive(true);
        
        if (lastClueVideo.GetComponent<VideoPlayer>().isPlaying)
        {
            // Playback counts as finished within 0.1 seconds of the video's length, and at that
            // point the application quits.
            if (lastClueVideo.GetComponent<VideoPlayer>().time >= lastClueVideo.GetComponent<VideoPlayer>().length-0.1f)
            {
                Debug.Log("the end");
                Application.Quit();
            }
        }

    }
}

    /// <summary>
    /// Clears isClueShow. If a paper or antiserum glide is running it stops it and turns the
    /// player's Wave component back on, which the glide had turned off.
    /// </summary>
    public void ClueClose()
    {

        isClueShow=false;
         if (isPaperTransition||isAntiTransition)
        {
            isPaperTransition=false;
            isAntiTransition=false;
            localPlayer.GetComponentInChildren<Wave>().enabled=true;
        }
    }

    /// <summary>
    /// The flag is written at once, before the transition shows the clue. The guard skips the write
    /// only when clueNum equals the array length, which is the case bbNumber 10 reaches when
    /// isClueDone has 10 entries.
    /// </summary>
    public void ClueViewer(int clueNum)
    {
        StartCoroutine(clueTransition(clueNum));

        if(clueNum!=isClueDone.Length)
        {
            isClueDone[clueNum]=true;
        }

        
    }

    /// <summary>
    /// Releasing both render textures drops their old contents. The transition image shows for 6
    /// seconds, then the clue opens and its video starts. The image stays 1 more second over the
    /// playing clue before it hides.
    /// </summary>
    IEnumerator clueTransition(int clueNum)
    {
        
        
        videoTrasitionRT.Release();
        transitionSequenceImage.SetActive(true);
        videoClueRT.Release();

        
        yield return new WaitForSeconds(6f);
        // isClueShow turns true only here, 6 seconds after the click that started the transition.
        isClueShow=true;
        clues[clueNum].SetActive(true);
        clues[clueNum].transform.GetComponentInChildren<VideoForWebGL>().playVideo();
        yield return new WaitForSeconds(1f);
        transitionSequenceImage.SetActive(false);


    }



    public void ClueViewer2(int clueNum)
    {

        StartCoroutine(clueTransition2(clueNum));

        if(clueNum!=isClueDone.Length)
        {
            isClueDone[clueNum]=true;
        }
    
    }

    /// <summary>
    /// A shorter route that releases only the clue texture, waits 0.1 seconds and opens the clue
    /// without the transition image.
    /// </summary>
    IEnumerator clueTransition2(int clueNum)
    {
        
        videoClueRT.Release();
        yield return new WaitForSeconds(0.1f);
        isClueShow=true;
        clues[clueNum].SetActive(true);
        clues[clueNum].transform.GetComponentInChildren<VideoForWebGL>().playVideo();

        



       
        
    }

    // paper position effect------------------------
       public void ClueViewerPaper()
    {
        // Called every frame while isPaperTransition is set. Each call marks clue 9 done, keeps it
        // open and moves the player's first child, which the camera follows, 1% of the remaining
        // distance toward paperPosition. At 10 m away, for example, that leaves 9.9 m, then 9.801
        // m, so it eases in without ever landing exactly.
        isPaperTransition=true;
        isClueDone[9]=true;
        isClueShow=true;
        clues[9].SetActive(true);
        
        // Wave stays disabled until ClueClose turns it back on.
        localPlayer.GetComponentInChildren<Wave>().enabled=false;
        localPlayer.transform.GetChild(0).transform.position=Vector3.Lerp(localPlayer.transform.GetChild(0).transform.position, paperPosition.transform.position, 0.01f);
        
        localPlayer.transform.GetChild(0).transform.rotation=Quaternion.Lerp(localPlayer.transform.GetChild(0).transform.rotation, paperPosition.transform.rotation, 0.01f );
       
    }
    
    // antiserum position effect---------------------
    public void ClueViewerAnti()
    {
        // Same per-frame glide as the paper effect, but for clue 8 toward antiPosition.
        isAntiTransition=true;
        isClueDone[8]=true;
        isClueShow=true;
        clues[8].SetActive(true);
        
        localPlayer.GetComponentInChildren<Wave>().enabled=false;
        localPlayer.transform.GetChild(0).transform.position=Vector3.Lerp(localPlayer.transform.GetChild(0).transform.position, antiPosition.transform.position, 0.01f);
        
        localPlayer.transform.GetChild(0).transform.rotation=Quaternion.Lerp(localPlayer.transform.GetChild(0).transform.rotation, antiPosition.transform.rotation, 0.01f );
       
    }


    public static GameManager GetInstance()
    {
        return instance;
    }
}
