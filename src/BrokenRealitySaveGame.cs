using System.Collections.Generic;
using UnityEngine;
using PixelCrushers.DialogueSystem;
using Dalralia.DataManager.Prefs;
using Dalralia.DataManager;
using System.Text;

/// <summary>
/// Writes and reads player progress: dialogue data, inventory, likes, money, the triangle count and
/// per-level triangle flags.
/// </summary>
public class BrokenRealitySaveGame : MonoBehaviour
{

    public PixelCrushers.DialogueSystem.LevelManager LvMgr;
    public LikesPlacement Likes;
    public BrokenRealitySaveManager SaveManager;
    public List<LikesPlacement> Collectibles;
    public EdgeLord Player;
    public List<Store> Stores;

    public BlackLibrary library;
    public string database;  //Database is where all the player data is saved in.
    private int illus;
    private string save;
    public bool GeoDrogas;
    public bool isAxis;
    public List<GameObject> IlluminatisOnWall=new List<GameObject>();
    public GameObject InnernetBarrier;
    public string illusvar;
    public bool isDomo;

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
        }
        if(Input.GetKeyDown(KeyCode.Alpha2))
        {
        }
        if(Input.GetKeyDown(KeyCode.Alpha9))
        {
        }
    }

    /// <summary>
    /// Counts one more triangle. On the axis level the first 15 light up on the wall and the
    /// sixteenth opens the Innernet barrier. For example, illus=16 shows walls 0-14 and hides the
    /// barrier.
    /// </summary>
    public void AddIlluminati()
    {
        illus++;
        Debug.Log("Illu Added");
        if(isAxis)
        {
        for(int i = 0; i < illus; i++) 

        {
          // IlluminatisOnWall needs 15 entries when isAxis is set.
          if(i<15)IlluminatisOnWall[i].SetActive(true);
          if(i==15)InnernetBarrier.SetActive(false); //Unlocks the innernet barrier 
        }
        }
    }

    public void SaveBrokenReality()
    {
        int lvil=DialogueLua.GetVariable("levelillus").AsInt;
        // Three or more triangles in this level mark it as done under the key in illusvar.
        if(lvil>=3)
        {
            bool levelDone=true;
            EzPrefs.Save(levelDone, illusvar);   //illusdomo illusaxis illuscruise
            Debug.Log(levelDone+"LEVEL TRIS SAVED");
        }

        if(isDomo && lvil==2)            //If this is domo and we have 2 illuminatis. Just for the glitch
        {   
            GameObject illu0=GameObject.Find("[PREFAB]Illuminati0");
            GameObject illu1=GameObject.Find("[PREFAB]Illuminati1");
            GameObject illu2=GameObject.Find("[PREFAB]Illuminati2");
            // GameObject.Find only returns active objects, so all three must be gone or inactive.
            // The level flag marks the glitch as counted, so a later save adds no more.
            if(illu0==null && illu1==null && illu2==null && !EzPrefs.Load(false, illusvar))   //If we have Found and eliminated all the illus
            {                                                    //Add the next one
              bool levelDone=true;
              EzPrefs.Save(levelDone, illusvar);
              AddIlluminati();
              Debug.Log("GLITCH SAVED");
            }
        }

       if(library!=null)
        {
            library.DMTSAVE();
        }
        // The Dialogue System state is exported as one string and stored under the key in
        // database.
        string playerData = PersistentDataManager.GetSaveData(); 
        PlayerPrefs.SetString(database, playerData);   //Saves whatever is exported to the track "Playerdata" with the save Folder Database
        EzPrefs.Save(playerData, database);
        // Needs OBRAZOEquipmentChecker and ScreenDomoParadisso on this same object.
        this.GetComponent<OBRAZOEquipmentChecker>().DMTSAVE();  //Saves the inventory

        EzPrefs.Save(this.GetComponent<ScreenDomoParadisso>()._likes, "count_likes");
        EzPrefs.Save(this.GetComponent<ScreenDomoParadisso>().AccountMoney, "money");

        EzPrefs.Save(illus, "illuminatis");

        for(int i = 0; i < Collectibles.Count; i++) 
        {
          Collectibles[i].OBRAZOSave();   //Saves the Collectibles, such as in darknet Lake Zone
        }

        Player.dmtsave();
        // Called last, after every EzPrefs.Save in this method.
        EzDataManager.SaveAllToPlayerPrefs(); 
        Debug.Log("Save");
    }

    public void LoadBrokenReality()
    {
        string playerData = PlayerPrefs.GetString(database);
        illus = EzPrefs.Load(illus, "illuminatis",false,0);
        Debug.Log("I have"+illus+"Triangles");
        if(isAxis)
        {
        for(int i = 0; i < illus; i++) 
        {
         if(i<15)IlluminatisOnWall[i].SetActive(true);
         if(i==15)InnernetBarrier.SetActive(false);
        }
        bool domoDone=EzPrefs.Load(false, "illusdomo",false,0);
        bool aquanetDone=EzPrefs.Load(false, "illusaquanet",false,0);
        bool cruiseDone=EzPrefs.Load(false, "illuscruise",false,0);
        bool geocityDone=EzPrefs.Load(false, "illusgeocity",false,0);
        bool axisDone=EzPrefs.Load(false, "illusaxis",false,0);
        // The barrier also opens once all five level flags are set, whatever the triangle count.
        if(domoDone && aquanetDone && cruiseDone && geocityDone && axisDone)
        {
         InnernetBarrier.SetActive(false);
        }
        }
        this.GetComponent<OBRAZOEquipmentChecker>().LoadEquipment(); //Loads the inventory
        this.GetComponent<ScreenDomoParadisso>()._likes=EzPrefs.Load(this.GetComponent<ScreenDomoParadisso>()._likes, "count_likes",false,0);
        this.GetComponent<ScreenDomoParadisso>().AccountMoney=EzPrefs.Load(this.GetComponent<ScreenDomoParadisso>().AccountMoney, "money",false,0);
        // With GeoDrogas set, any balance at or above -12500 becomes -12500. For example, 300
        // becomes -12500 and -20000 stays.
        if(this.GetComponent<ScreenDomoParadisso>().AccountMoney >=-12500 && GeoDrogas)
        {
            this.GetComponent<ScreenDomoParadisso>().AccountMoney=-12500; //Resets the bill if you have paid him off.
        }

        bool lvlillus = EzPrefs.Load(false,illusvar,false,0);  //Set this using EZPREFS.XXXX(var name in string)
        Debug.Log(lvlillus+"LEVEL TRIS");
        EzPrefs.Load(playerData, database, false, 0);  //Ezloads the playerdata
        if(library!=null)
        {
            library.DMTLOAD();
        }
        // RevertToDefault resets the dialogue database before the saved values are applied, so
        // values from the current session do not carry over.
        PersistentDataManager.ApplySaveData(playerData,DatabaseResetOptions.RevertToDefault);
        for(int i = 0; i < Stores.Count; i++) 
        {
          Stores[i].LoadPurchasables();   //Purchases everything necessary from Domo Store
        }

        SaveManager.Load();   //Activates all running portals
    }
}
