using PixelCrushers.DialogueSystem;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rotating-key puzzle with three stored codes: plinth, cradle and labrynth. Each code is nine
/// values from 0 to 3. Whichever code the keys match fires its own trigger.
/// </summary>
public class DarknetGuardian : MonoBehaviour
{
    public MapPassword Password;
    public List<DarknetKey> _Keys=new List<DarknetKey>();
    public List<int> _EnteredCode=new List<int>();  //what is currently the code
    public List<int> _CodePlinth=new List<int>();     //what the plinth code is
    public List<int> _CodeCradle=new List<int>();     // cradle
    public List<int> _CodeLabrynth=new List<int>();     //labrynth
    public List<GameObject> Triggers=new List<GameObject>();

    public List<Sprite> Icons;
    public List<SpriteRenderer> Clue1;
    public List<SpriteRenderer> Clue2;
    public List<SpriteRenderer> Clue3;
    public List<Image> Map;

   public List<int> dbplint = new List<int>();
    public List<int> dbcradle = new List<int>();
    public List<int> dblabrynth = new List<int>();
   public GameObject Phishpas;
   public GameObject ErrorPas;

   /// <summary>
   /// Polled every frame, so both password objects always mirror the PhishPass and ErrorPass
   /// dialogue variables.
   /// </summary>
   void Update()
   {
        bool phish = DialogueLua.GetVariable("PhishPass").AsBool;
        bool error=DialogueLua.GetVariable("ErrorPass").AsBool;
        if(phish){
            Phishpas.SetActive(true);
        }else{
          Phishpas.SetActive(false);
        }
        if(error){
             ErrorPas.SetActive(true);
         }else{
          ErrorPas.SetActive(false);
        }
   }

   public void DMTSAVE()
   {
     
   }
    private void Awake() {
     //Setting up Keys
        for(int i = 0; i < 9; i++) 
        {
          _EnteredCode.Add(0);
        }
        // Only direct children holding a DarknetKey are collected, in hierarchy order. That order
        // is the digit order, and nine keys are expected.
        foreach(Transform child in this.transform)
        {
         if(child.gameObject.GetComponent<DarknetKey>() != null)
            {
             _Keys.Add(child.gameObject.GetComponent<DarknetKey>());
          }
        }
             
        for(int i = 0; i<_Keys.Count;i++)
        {
        _Keys[i].OnTurned += HandleKey;            //Sub
        }
        dbplint = Dalralia.DataManager.Prefs.EzPrefs.Load (dbplint, "plinthpass", false,0);
        // An empty stored list means no code exists yet. The code is rolled once and stored, so
        // later loads show the same code.
        if(dbplint.Count == 0)      //If you havent set up the password yet
        {
            for(int i = 0; i<9;i++)     //Create a number between 0-3 and give it to the plinth. 
            {
                    // The integer Random.Range excludes the upper bound, so values run 0-3. Icons
                    // needs at least four sprites.
                    int randomint=Random.Range(0,4);     
                    _CodePlinth.Add(randomint);
                    Clue1[i].sprite=Icons[randomint];  
                    // Saved on every pass, so the last save holds all nine values.
                    Dalralia.DataManager.Prefs.EzPrefs.Save (_CodePlinth,"plinthpass");   
            }
        }
        else        //If you have loaded the password already
        {
            for(int i = 0; i<9;i++)
            {
                    // Expects at least nine stored values.
                    int var=dbplint[i];
                    _CodePlinth.Add(var);
                    Clue1[i].sprite=Icons[var];   
            }
        }

        //Cradle password

        dbcradle = Dalralia.DataManager.Prefs.EzPrefs.Load (dbcradle, "cradlepass", false,0);
        if(dbcradle.Count == 0)      //If you havent set up the password yet
        {
            for(int i = 0; i<9;i++)     //Create a number between 0-3 and give it to the cradle. 
            {
                    int randomint=Random.Range(0,4);     
                    _CodeCradle.Add(randomint);
                    Clue2[i].sprite=Icons[randomint];  
                    Dalralia.DataManager.Prefs.EzPrefs.Save (_CodeCradle,"cradlepass");   

            }
        }
        else        //If you have loaded the password already
        {
            for(int i = 0; i<9;i++)
            {
                    int var=dbcradle[i];
                    _CodeCradle.Add(var);
                    Clue2[i].sprite=Icons[var];         //Give the number to the cradle.
            }
        }
        //Labrynth password
        dblabrynth = Dalralia.DataManager.Prefs.EzPrefs.Load (dblabrynth, "labrynthpass", false,0);
        if(dblabrynth.Count == 0)      //If you havent set up the password yet
        {
            for(int i = 0; i<9;i++)     //Create a number between 0-3 and give it to the labrynth. 
            {
                    int randomint=Random.Range(0,4);     
                    _CodeLabrynth.Add(randomint);
                    Clue3[i].sprite=Icons[randomint];  
                    // The labrynth code is also drawn on the map.
                    Map[i].sprite=Icons[randomint];   
                    Dalralia.DataManager.Prefs.EzPrefs.Save (_CodeLabrynth,"labrynthpass");   
            }
        }
        else        //If you have loaded the password already
        {
            for(int i = 0; i<9;i++)
            {
                    int var=dblabrynth[i];
                    _CodeLabrynth.Add(var);
                    Clue3[i].sprite=Icons[var];    
                    Map[i].sprite=Icons[var];         //Give the number to the labrynth.
            }
        }
    }

    /// <summary>
    /// Every finished key turn rechecks all three codes.
    /// </summary>
    void HandleKey(DarknetKey sender)
    {
        CheckKeys();
    }

    /// <summary>
    /// Each flag stays 0 only when all positions match. Two codes can match at once, and then both
    /// win.
    /// </summary>
    public void CheckKeys()
    {
        int CheckPlinth=0;
        int CheckCradle=0;
        int CheckLabrynth=0;
        for(int i = 0; i<_Keys.Count;i++)
        {
        // Key IDs cycle through 0-3, the same range as the code values.
        _EnteredCode[i]=_Keys[i].ID;
        }
        for(int i =0 ;i<_Keys.Count; i++)
        {
        if(_EnteredCode[i]!=_CodePlinth[i])   //If the code de la clef is not equal to the correct code
        {
            CheckPlinth=1;
            Debug.Log("plinth ok");
        }
        }
        for(int i =0 ;i<_Keys.Count; i++)
        {
        if(_EnteredCode[i]!=_CodeCradle[i])   //If the code de la clef is not equal to the correct code
        {
            CheckCradle=1;
        }
        }
        for(int i =0 ;i<_Keys.Count; i++)
        {
        if(_EnteredCode[i]!=_CodeLabrynth[i])   //If the code de la clef is not equal to the correct code
        {
            CheckLabrynth=1;
        }
        }
        if(CheckPlinth==0)
        {
          DialogueLua.SetVariable("plinthportal",true);
          Win(0);
          AkSoundEngine.PostEvent("play_sx_innernet_victorybell",gameObject);
        }
        if(CheckCradle==0)
        {
            Win(1);
            DialogueLua.SetVariable("cradleportal",true);
            AkSoundEngine.PostEvent("play_sx_innernet_victorybell",gameObject);
        }
        if(CheckLabrynth==0)
        {
            Win(2);
            DialogueLua.SetVariable("labrynthportal",true);
            AkSoundEngine.PostEvent("play_sx_innernet_victorybell",gameObject);
        }
    }

    /// <summary>
    /// 0 is plinth, 1 is cradle and 2 is labrynth; any other id does nothing.
    /// </summary>
    public void DownloadEncryption(int id)
    {
        switch (id)
        {
          case 0:
          {
            Password.InjectInfo(_CodePlinth);
            Debug.Log("PLINTH");
            break;
          }

          case 1:
          {
            Password.InjectInfo(_CodeCradle);
            Debug.Log("CRADLE");
            break;
          }

          case 2:
          {
            Password.InjectInfo(_CodeLabrynth);
            Debug.Log("LABRYNTH");
            break;
          }
        }
    }

    /// <summary>
    /// Triggers needs entries 0-2, in plinth, cradle, labrynth order.
    /// </summary>
    void Win(int ID)
    {
        Triggers[ID].active=true;
        Debug.Log("WIN"+ID);
    }


}
