/*
 * Saves the player's equipment as a list of ints under the key held in playerequipment, and on
 * load applies it to tool components, camera objects and dock icons. LoadEquipment pads the list
 * to nine entries so that indexes 0 to 8 can be read. A slot counts as owned only when its value
 * is 1. Three separate boolean keys add camera and card upgrades. Later blocks overwrite earlier
 * object states, so the illuminati lens view wins over slot 6, which wins over eyeoftruth.
 */
using Dalralia.DataManager.Prefs;
using System.Collections.Generic;
using UnityEngine;

public class OBRAZOEquipmentChecker : MonoBehaviour
{
    //List goes:
    //0-Liker
    //1-Katana
    //2-Cred
    //3-Pointer
    //4-Camera
    //5-Bookmarker

    //6-Rainbow Eye
    //7-MegaCard
    //8-TrueSight

    public List<int> Equipment= new List<int>();
    public Liker _Liker;
    public Katana _Katana;
    public CreditCard _Card;
    public Pointer _Pointer;
    public RainbowCamera _Camera;
    public Bookmarker _Bookmarker;
    public GameObject _Glitchtext;
    public GameObject _GlitchCamera;
    public GameObject _NormalCamera;
    public GameObject _IlluminatiCamera;
    public GameObject GlitchIcon;
    public GameObject CameraIcon;
    public GameObject IlluIcon;
    /// <summary>
    /// These flags are read from their own keys rather than from the list, and only LoadEquipment
    /// uses them.
    /// </summary>
    bool eyeoftruth=false;
    bool cardupgrade=false;
    bool illuminatilens = false;


    /// <summary>
    /// DMTSAVE and LoadEquipment use this same key, so it must match between save and load.
    /// </summary>
    public string playerequipment;

    public void DMTSAVE()
    {
        EzPrefs.Save(Equipment,playerequipment);
    }


    public void LoadEquipment()
    {
        Equipment=Dalralia.DataManager.Prefs.EzPrefs.Load(Equipment,playerequipment,false,0);  //Key
        int amountofitems = Equipment.Count;
        // For example, a save with 6 entries gets 3 zeros appended. A list of 9 or more entries
        // gets nothing, because the loop count is zero or negative.
        int itemgap=9-amountofitems;
        for(int i =0; i<itemgap; i++)
        {
            Equipment.Add(0);
        }
        eyeoftruth=Dalralia.DataManager.Prefs.EzPrefs.Load(eyeoftruth,"eyeoftruth",false,0);
        cardupgrade=Dalralia.DataManager.Prefs.EzPrefs.Load(cardupgrade,"cardupgrade",false,0);
        illuminatilens=Dalralia.DataManager.Prefs.EzPrefs.Load(illuminatilens,"illuminatilens",false,0);
        if(eyeoftruth)
        {
            _GlitchCamera.SetActive(true);
            _NormalCamera.SetActive(false);
            _Glitchtext.SetActive(true);
            CameraIcon.SetActive(true);
            GlitchIcon.SetActive(false);
        }
        if(illuminatilens)  //Not for glitch cam but if you have the real camera
        {
            _Camera.isilluminatilens=true;
        }
         if(cardupgrade)
        {
            _Card.isSlow=true;
        }
        // Each owned slot from 0 to 5 marks its tool acquired and adds the dock icon with the same
        // index.
        if(Equipment[0]==1)
        {
            _Liker._Acquired=true;
            // Needs an active object named 2DUI that carries a JallaviaUI.
            GameObject.Find("2DUI").GetComponent<JallaviaUI>().AddIconToDock(0);
        }
        if(Equipment[1]==1)
        {
            _Katana._Acquired=true;
            GameObject.Find("2DUI").GetComponent<JallaviaUI>().AddIconToDock(1);
        }
        if(Equipment[2]==1)
        {
            _Card._Acquired=true;
            GameObject.Find("2DUI").GetComponent<JallaviaUI>().AddIconToDock(2);
        }
        if(Equipment[3]==1)
        {
            _Pointer._Acquired=true;
            GameObject.Find("2DUI").GetComponent<JallaviaUI>().AddIconToDock(3);
        }
        if(Equipment[4]==1)
        {
            _Camera._Acquired=true;
         GameObject.Find("2DUI").GetComponent<JallaviaUI>().AddIconToDock(4);    
        }
        if(Equipment[5]==1)
        {
            _Bookmarker._Acquired=true;
            GameObject.Find("2DUI").GetComponent<JallaviaUI>().AddIconToDock(5);
        }
        // Slot 6 turns on the glitch camera and shows the glitch icon, reversing the icon choice
        // made for eyeoftruth.
        if(Equipment[6]==1)
        {
             _GlitchCamera.SetActive(true);
            _NormalCamera.SetActive(false);
            _Glitchtext.SetActive(true);
            CameraIcon.SetActive(false);
            GlitchIcon.SetActive(true);
          _Camera.isEye =true;
        }
        if(Equipment[7]==1)
        {
            _Card.isSlow=true;
            // This needs a ScreenDomoParadisso on this same object.
            GetComponent<ScreenDomoParadisso>().isMegaCard=true;
        }
        if(Equipment[8]==1)
        {
               _Camera.isilluminatilens=true;
               // Without the illuminati camera or its icon, only the lens flag is set and the
               // glitch view stays.
               if(_IlluminatiCamera!=null && IlluIcon!=null)
               {
                _GlitchCamera.SetActive(false);
                _IlluminatiCamera.SetActive(true);
                GlitchIcon.SetActive(false);
                IlluIcon.SetActive(true);      
               }
        }
    }
}
