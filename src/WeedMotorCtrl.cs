/*
 * Counts deaths of the listed MotorWeeds, recolouring one sphere per death in list order, and
 * marks levercita's puzzle clear once the count reaches the number of weeds.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeedMotorCtrl : MonoBehaviour
{
    int counter = 0;
    public List<MotorWeed> MotorWeeds;

    public CutToCamAndBack Cuts;

    public List<MeshRenderer> Spheres;
    public Material mat;

    public Levercita levercita;

    public GameObject FanTrigger;

    // Use this for initialization
    void Awake()
    {
        for (int i = 0; i < MotorWeeds.Count; i++)
        {
            MotorWeeds[i].GetComponent<ICanDie>().OnDie += Died;
        }
    }

    void Died(ICanDie sender)
    {
        // Spheres needs at least as many entries as MotorWeeds.
        Spheres[counter].material = mat;
        counter++;
        if (counter >= MotorWeeds.Count)
        {
            Finish();
        }
    }


    void Finish()
    {
        levercita.PuzzleClear = true;
    }
}
