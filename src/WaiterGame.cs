using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PixelCrushers.DialogueSystem;
/// <summary>
/// Bought ingredients fill pan slots in order; the third one is checked against the recipes, and
/// each served client adds to a score kept in a Dialogue System variable.
/// </summary>
public class WaiterGame : MonoBehaviour
{
    private bool _active;

    public List<WaiterIngredient> Ingredients;
    private List<int> PanIDs;
    private List<List<int>> Compositions;
    public List<GameObject> PanSlots;

    public Dish _Dish;
    public List<HungryClient> Clients;
    private int _score;
    public int ScoreToWin;

    public GameObject WinTrigger;

    public Recyclebin Bin;

    public List<Pinche> Pinches;

    public string boolvardialogue;


    /// <summary>
    /// A bin click empties the pan and makes the scene object named "Liker" drop everything; Find
    /// fails when no such object exists.
    /// </summary>
    void HandleBin(Recyclebin sender)
    {
        Reset();
        GameObject.Find("Liker").GetComponent<Liker>().DropAll();
    }


    /// <summary>
    /// Must run before any ingredient is bought, since PanIDs and Compositions are created here.
    /// Each call subscribes every handler again.
    /// </summary>
    public void Prepare()
    {
        if(Bin != null)
        {
            Bin.OnClicked += HandleBin;
        }
        PanIDs = new List<int>();
        Compositions = new List<List<int>>();
        // Each composition is three ingredient IDs, and its list position is the dish index passed
        // to SpawnDish. Order inside a composition does not matter, because matching uses
        // Contains.
        Compositions.Add(new List<int>()); Compositions[0].Add(0); Compositions[0].Add(3); Compositions[0].Add(6);
        Compositions.Add(new List<int>()); Compositions[1].Add(1); Compositions[1].Add(4); Compositions[1].Add(7);
        Compositions.Add(new List<int>()); Compositions[2].Add(2); Compositions[2].Add(5); Compositions[2].Add(8);
        Compositions.Add(new List<int>()); Compositions[3].Add(12); Compositions[3].Add(15); Compositions[3].Add(17);
        Compositions.Add(new List<int>()); Compositions[4].Add(10); Compositions[4].Add(13); Compositions[4].Add(19);
        Compositions.Add(new List<int>()); Compositions[5].Add(11); Compositions[5].Add(17); Compositions[5].Add(14);




        for (int i = 0; i < Ingredients.Count; i++)
        {
            Ingredients[i].OnBuy += HandleOnBuy;
            Ingredients[i].OnCook += HandleOnCook;
        }

        for(int i = 0; i < Clients.Count; i++)
        {
            Clients[i].OnWin += HandleOnWinClient;
        }

        for(int i = 0; i < Pinches.Count; i++)
        {
            Pinches[i].OnCol += HandleOnCol;
        }

        // Score resumes from the dialogue variable named by boolvardialogue, so progress survives
        // a reload.
        _score = DialogueLua.GetVariable(boolvardialogue).AsInt; Debug.Log(_score);
    }
    

    /// <summary>
    /// A Pinche collision places the ingredient directly, without the state check in
    /// WaiterIngredient.Buy; like Buy, it ignores ingredients during the reset pause.
    /// </summary>
    void HandleOnCol(Pinche sender, WaiterIngredient ing)
    {
        if (ing.active)
        {
            HandleOnBuy(ing);
        }
    }


    void HandleOnWinClient(HungryClient sender)
    {
        AkSoundEngine.PostEvent("play_sx_cruise_fooddelivered", this.gameObject);
        GameObject.Find("Liker").GetComponent<Liker>().DropAll();
         _score++;
        DialogueLua.SetVariable(boolvardialogue, _score);
        Reset();
        // Every serve at or past ScoreToWin sets restaurantcomplete again.
        if(_score >= ScoreToWin)
        {
            Debug.Log("RESTAURANTCOMPLETE");
            DialogueLua.SetVariable("restaurantcomplete", true);
            
        }
        
    }

    void HandleOnBuy(WaiterIngredient sender)
    {
        sender.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        sender.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        sender.gameObject.GetComponent<ThrowObjects.Holdable>().enabled = false;
        // PanIDs.Count is the next free slot: the first ingredient goes to PanSlots[0], the third
        // to PanSlots[2].
        sender.gameObject.transform.position = PanSlots[PanIDs.Count].transform.position;
        sender.gameObject.transform.rotation = sender.rot;
        PanIDs.Add(sender.ID);


        // The round is judged as soon as three IDs are in, whether or not they match.
        if (PanIDs.Count >= 3)
        {
            CompareLists();
        }

    }


    /// <summary>
    /// A composition matches when all three of its IDs are in PanIDs, in any order; for example,
    /// PanIDs {6, 0, 3} matches composition 0. With no match the pan is reset.
    /// </summary>
    void CompareLists()
    {
        bool worked = false;
        for (int i = 0; i < Compositions.Count; i++)
        {
            int counter = 0;
            for (int ii = 0; ii < Compositions[i].Count; ii++)
            {
                if (PanIDs.Contains(Compositions[i][ii]))
                {
                    AkSoundEngine.PostEvent("play_sx_cruise_foodsizzle", this.gameObject);
                    counter++;
                    Debug.Log(counter);
                    if (counter >= 3)
                    {
                        Win(i);
                        // Pushing both indices to their last steps ends both loops, so only the
                        // first matching composition is served.
                        i = Compositions.Count - 1;
                        ii = Compositions[i].Count;
                        worked = true;
                    }
                }
            }
        }
        if(!worked)
        {
            Reset();
        }
    }


    void Win(int index)
    {
        AkSoundEngine.PostEvent("play_sx_cruise_cookingfanfare", this.gameObject);
        _Dish.SpawnDish(index);
        Reset();
        

    }

    void HandleOnCook(WaiterIngredient sender)
    {

    }

    void Reset()
    {
        StartCoroutine(coroffset());
        

    }


    /// <summary>
    /// Ingredients are made inactive at once so Buy and Cook ignore them during the one-second
    /// pause. PanIDs is cleared only after they return to the table.
    /// </summary>
    IEnumerator coroffset()
    {
        for (int i = 0; i < Ingredients.Count; i++)
        {
            Ingredients[i].active = false;
        }

        yield return new WaitForSeconds(1f);
        for (int i = 0; i < Ingredients.Count; i++)
        {
            Ingredients[i].Reset();
        }
        PanIDs.Clear();
    }
}
