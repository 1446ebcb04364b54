/*
 * Keeps a saved state list for the Like objects under this transform, stored through EzPrefs under
 * list_in_ezdata. Awake loads the list, seeds it from the children's IDs when it is empty, then
 * gives each Like child its index and hides those whose entry is 1; picking a Like writes 1 at its
 * index and saves.
 */
using System.Collections.Generic;
using UnityEngine;
using Dalralia.DataManager.Prefs;

public class MashablePlacement : MonoBehaviour
{
    //========================PLACEMENT
    public bool isLikePlacement;
    public bool isMashablePlacement;
    public bool isATMPlacement;

    //=========================INEDITOS
    public List<int> IDs;
    public string list_in_ezdata;

    public void OBRAZOSave()
    {
        EzPrefs.Save(IDs, list_in_ezdata);
    }


    void HandleOnMashedSomeShit(LikeMashable lm)
    {
    }

    void HandleOnATMed(ATM atm)
    {
    }


    void HandleOnPickedLike(Like sender)
    {
        IDs[sender.likenumber] = 1;
        OBRAZOSave();
    }
    // Start is called before the first frame update
    void Awake()
    {
        var ListNumber = 0;
        // Entries match Like children by hierarchy order, so the list needs at least one entry per
        // Like child.
        IDs = EzPrefs.Load(IDs, list_in_ezdata);
        if (IDs.Count == 0)
        {
            int i = 0;
            foreach (Transform child in transform)
            {
                if (child.GetComponent<Like>() != null)
                {
                    IDs.Add(child.GetComponent<Like>().ID);
                    i++;
                }
            }
        }
        OBRAZOSave();
        foreach (Transform child in transform)
        {

            if (child.GetComponent<Like>() != null)
            {
                child.GetComponent<Like>().OnPicked += HandleOnPickedLike;
                if (IDs[ListNumber] == 1)
                {
                    child.transform.gameObject.SetActive(false);
                }
                child.GetComponent<Like>().likenumber = ListNumber;
                ListNumber++;

            }
        }
    }
}
