/*
 * Start requests data from a Firebase database and keeps its "bigbabyCode" value as the key code.
 * The confirm button, or Enter, runs Login. Login accepts the code only if Start found the local
 * hour in one of two windows, 17:00 to 18:00 or 22:00 to 23:00, and then fades out and loads scene
 * 1. The secret button checks the same code at any hour and calls FadeIn instead. Tab moves focus
 * from name to email to code.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using SimpleFirebaseUnity;
using SimpleJSON;
public class LoginManager : MonoBehaviour
{
    public InputField name_InputField;
    public InputField email_InputField;
    public InputField code_InputField;

    public Button confirm_Button;
    public Button secret_Button;

    public Fader fader;
    public SceneLoader sceneloader;

    public bool isEnable=false;

    /// <summary>
    /// Stays empty until GetOKHandler runs. Both login methods refuse while it is empty, so
    /// submitting before the response arrives shows "Invalid Code".
    /// </summary>
    [SerializeField]
    private string keycode="";
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadFirebaseCoroutine());
        confirm_Button.onClick.AddListener(Login);
        secret_Button.onClick.AddListener(secretLogin);

         Debug.Log(System.DateTime.Now.Hour);

        // Hour runs from 0 to 23 in local time, so 17:45 enables login and 18:00 does not. The
        // check runs once, in Start, so the state does not change while the scene stays open.
        if( (System.DateTime.Now.Hour >= 17 && System.DateTime.Now.Hour < 18)
        ||  (System.DateTime.Now.Hour >= 22 && System.DateTime.Now.Hour < 23))
        {
            isEnable=true;
            Debug.Log("game enable");
        }
        else
        {
            // Outside the windows the fields show a notice, and Login then does nothing at all,
            // not even the "Invalid Code" message.
            name_InputField.text="not available";
            email_InputField.text="not available";
            code_InputField.text="not available";


            Debug.Log("game disable");
        }
       
    }
    void GetOKHandler(SimpleFirebaseUnity.Firebase sender, DataSnapshot snapshot)
    {
        // Reads the snapshot as a dictionary. A snapshot without a "bigbabyCode" key makes the
        // indexer throw KeyNotFoundException.
        Dictionary<string, object> d = snapshot.Value<Dictionary<string, object>>();
        
            if (d["bigbabyCode"].ToString()!=null)
            {
                keycode=d["bigbabyCode"].ToString();
            }
        
        
    }


    IEnumerator LoadFirebaseCoroutine()
    {
        Firebase firebase = Firebase.CreateNew("https://sample-rtdb.example", "YOUR_FIREBASE_AUTH_TOKEN");
        firebase.OnGetSuccess += GetOKHandler;
        
        // Orders the children by key and keeps the first two. The handler then reads "bigbabyCode"
        // from that result.
        FirebaseParam param = FirebaseParam.Empty;
        param = param.OrderByKey();

        firebase.GetValue(param.LimitToFirst(2));
        
        // The value arrives through the OnGetSuccess event wired above, not through this
        // coroutine, which simply ends after one frame.
        yield return new WaitForEndOfFrame();
    }

   
    public void Login()
    {
        if (isEnable)
        {
            if(!string.IsNullOrEmpty(keycode) && code_InputField.text.Equals(keycode))
            {
              Debug.Log("login");
              // The async scene load starts in the same call as the fade, without waiting for the
              // fade to finish.
              fader.FadeOut(1);
              sceneloader.loadScene(1);
            }
            else
            {
                  code_InputField.text = "Invalid Code";
            }
        }

        
    }

    public void secretLogin()
    {
            // Skips the isEnable time check, so this path works at any hour once the code has
            // loaded.
            if(!string.IsNullOrEmpty(keycode) && code_InputField.text.Equals(keycode))
            {
              Debug.Log("login");
               
              fader.FadeIn(1);
              sceneloader.loadScene(1);
            }
            else
            {
                  code_InputField.text = "Invalid Code";
            }
        
    }

    void Update()
    {

        // Tab moves only forward, from name to email and from email to code, with no wrap back to
        // name.
        if (name_InputField.isFocused && Input.GetKeyDown(KeyCode.Tab))
        {
            email_InputField.Select();
        }

        if (email_InputField.isFocused && Input.GetKeyDown(KeyCode.Tab))
        {
            code_InputField.Select();
        }

        if(Input.GetKeyDown(KeyCode.Return)||Input.GetKeyDown(KeyCode.KeypadEnter))
        {
        // Enter submits only while the confirm button is active.
        if (confirm_Button.IsActive())
        {
        Login();
        }
        }

    }
}
