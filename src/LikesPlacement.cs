/*
 * Saves one integer per child Like, LikeMashable, ATM or Campoint under the key list_in_ezdata,
 * and uses it to restore their state. Awake loads the list and, if it is empty, seeds it from each
 * component's starting value and saves it at once. A second pass gives each component its index
 * into IDs, subscribes to its event and applies the stored value. The handlers change IDs only in
 * memory, and OBRAZOSave writes the list back.
 */
using System.Collections.Generic;
using UnityEngine;
using Dalralia.DataManager.Prefs;

public class LikesPlacement : MonoBehaviour
{

    public bool isLikePlacement;
    public bool isMashablePlacement;
    public bool isATMPlacement;
    public bool isCampoints;

    public List<int> IDs;
    public string list_in_ezdata;

    public void OBRAZOSave()
    {
        EzPrefs.Save(IDs, list_in_ezdata);
    }


    /// <summary>
    /// Decrements stay in memory until OBRAZOSave is called.
    /// </summary>
    void HandleOnMashedSomeShit(LikeMashable lm)
    {
        IDs[lm.MashNumber]--;
    }

    /// <summary>
    /// Same decrement as a mash, at the index Awake gave this ATM: a stored 3 becomes 2.
    /// </summary>
    void HandleOnATMed(ATM atm)
    {
        IDs[atm.ATMnumber]--;
    }

    /// <summary>
    /// A 1 at this index makes Awake hide the Like on the next load.
    /// </summary>
    void HandleOnPickedLike(Like sender)
    {
        IDs[sender.likenumber] = 1;
    }

    /// <summary>
    /// A 1 at this index makes Awake call Goodbye on this Campoint on the next load.
    /// </summary>
    void HandleOnPhoto(Campoint sender)
    {
        IDs[sender.CamNumber] = 1;
    }


    void Awake()
    {
        // Running index into IDs, advanced once for each matching component in the second pass.
        int counter = 0;
        // An empty result is treated as a first run with nothing stored for this key.
        IDs = EzPrefs.Load(IDs, list_in_ezdata, false, 0);
        if(IDs.Count == 0)
        {
            int shit = 0;
            // First run: adds one entry per component, in child order, from the Like or Campoint
            // ID, the mash Amount or the ATM Likes.
            foreach (Transform child in transform)
            {
                //  child is your child transform
                if (child.GetComponent<Like>() != null)
                {
                    IDs.Add(child.GetComponent<Like>().ID);
                    shit++;
                }
                if (child.GetComponent<LikeMashable>() != null)
                {
                    IDs.Add(child.GetComponent<LikeMashable>().Amount);
                    shit++;
                }
                if (child.GetComponent<ATM>() != null)
                {
                    IDs.Add(child.GetComponent<ATM>().Likes);
                    shit++;
                }
                if (child.GetComponent<Campoint>() != null)
                {
                    IDs.Add(child.GetComponent<Campoint>().ID);
                    shit++;
                }
            }
        }
        // Runs for loaded lists too, so a freshly seeded list is stored straight away.
        OBRAZOSave();
        // This pass must meet components in the same order the seeding pass added them, or stored
        // values land on the wrong objects.
        foreach (Transform child in transform)
        {

            if (child.GetComponent<ATM>() != null)
            {
                child.GetComponent<ATM>().OnSwipedWithAFuckingCreditCard += HandleOnATMed;
                child.GetComponent<ATM>().ATMnumber = counter;
                // Restores both the ATM's remaining likes and the count it displays.
                child.GetComponent<ATM>().Likes = IDs[counter];
                child.GetComponent<ATM>().Count.text = IDs[counter].ToString();
                counter++;
            }

            if (child.GetComponent<LikeMashable>() != null)
            {
                child.GetComponent<LikeMashable>().OnMash += HandleOnMashedSomeShit;
                child.GetComponent<LikeMashable>().Amount = IDs[counter];
                // A depleted mashable is hidden, or if DestroyOnDeplete is off, its YouLike object
                // is shown.
                if (IDs[counter] == 0)
                {
                    if (child.GetComponent<LikeMashable>().DestroyOnDeplete)
                    {
                        child.transform.gameObject.SetActive(false);
                    }
                    else
                        child.GetComponent<LikeMashable>().YouLike.SetActive(true);
                }
                child.GetComponent<LikeMashable>().MashNumber = counter;
                counter++;
            }

            if (child.GetComponent<Campoint>() != null)
            {
                child.GetComponent<Campoint>().OnPhoto += HandleOnPhoto;
                if(IDs[counter] == 1)
                {
                    child.GetComponent<Campoint>().Goodbye();
                }
                child.GetComponent<Campoint>().CamNumber = counter;
                counter++;
            }
            if (child.GetComponent<Like>() != null)
            {
                child.GetComponent<Like>().OnPicked += HandleOnPickedLike;
                // A Like whose entry is 1 was picked earlier, so it starts hidden.
                if (IDs[counter] == 1)
                {
                    child.transform.gameObject.SetActive(false);
                }
                child.GetComponent<Like>().likenumber = counter;
                counter++;
            }

        }
    }






}
