/*
 * Runs a timed bar minigame: Spawn loads the CruiseBar prefab, registers every DrunkPerson found
 * two levels below its root and starts a per-frame countdown. Each right drink raises a counter,
 * and the game succeeds once the counter reaches the number of registered patrons. A wrong drink
 * or the countdown running out fails it. Both endings stop the timer, hide the countdown text,
 * destroy the spawned bar, set captaingame back to false and clear the patron list, so PrepareGame
 * can start a fresh round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;

public class DrunkMinigame : MonoBehaviour {


    public List<DrunkPerson> Drunks;
    public GameObject ParentObj;
    public GameObject EndTrigger;
    public float Timer;
    public Text Text;
    private float _elapsed_time;
    private int _counter;

    private Coroutine _cor_time;
    private float _second_offset;

    /// <summary>
    /// Lowered by 3 on each success and subtracted from Timer at every Spawn. After one win the
    /// next round gets Timer plus 3 seconds, and after a second win 6 more on top of that.
    /// </summary>
    private int _offset_Time;

    private void HandleDrunkSatisfied(DrunkPerson sender) {
        // Each patron counts once: a second right drink for the same patron is not listened to.
        sender.OnWin -= HandleDrunkSatisfied;
        this._counter++;
        AkSoundEngine.PostEvent("play_sx_cruise_fooddelivered", gameObject);
        // Drunks holds only the patrons registered by this round's Spawn, so with three patrons
        // the third right drink ends the game.
        if (_counter >= Drunks.Count) {
            FinishGameSuccess();
        }
    }

    private void HandleDrunkWrong(DrunkPerson sender) {
        FinishGameFail();
    }

    public void PrepareGame() {
        _counter = 0;
        Spawn();
    }

    public void Spawn() {
        Timer -= _offset_Time;
        DialogueLua.SetVariable("captaingame", true);
        this.ParentObj = Instantiate(Resources.Load("CruiseBar", typeof(GameObject))) as GameObject;
        // Only grandchildren of the prefab root are checked, so a DrunkPerson placed directly
        // under the root, or deeper, is not registered.
        foreach (Transform item in ParentObj.transform) {
            foreach (Transform sub_item in item) {
                if (sub_item.GetComponent<DrunkPerson>() != null) {
                    Drunks.Add(sub_item.GetComponent<DrunkPerson>());
                    sub_item.GetComponent<DrunkPerson>().OnWin += HandleDrunkSatisfied;
                    sub_item.GetComponent<DrunkPerson>().OnLose += HandleDrunkWrong;
                }
            }

        }
        ParentObj.SetActive(true);
        // Stopping any previous timer first keeps a single countdown running.
        if (_cor_time != null) {
            StopCoroutine(_cor_time);
        }
        _cor_time = StartCoroutine(GameTimer());
        _elapsed_time = 0f;
        Text.gameObject.SetActive(true);
    }

    public void FinishGameSuccess() {
        if (_cor_time != null) {
            StopCoroutine(_cor_time);
        }
        ParentObj.SetActive(false);
        _elapsed_time = 0f;
        Text.gameObject.SetActive(false);
        DialogueLua.SetVariable("captainimpressed", true);
        _offset_Time -= 3;
        DialogueManager.ShowAlert("IMPRESSIVE");
        AkSoundEngine.PostEvent("play_sx_questadded", gameObject);
        StartCoroutine(CorEnd());
        Destroy(ParentObj);
        DialogueLua.SetVariable("captaingame", false);
        Drunks.Clear();
    }

    public void FinishGameFail() {
        if (_cor_time != null) {
            StopCoroutine(_cor_time);
        }
        ParentObj.SetActive(false);
        _elapsed_time = 0f;
        Text.gameObject.SetActive(false);
        DialogueManager.ShowAlert("TRY AGAIN!");
        Destroy(ParentObj);
        DialogueLua.SetVariable("captaingame", false);
        Drunks.Clear();
    }

    /// <summary>
    /// Each step waits one frame and adds that frame's game time to the elapsed count, so the
    /// countdown shown runs in seconds at any frame rate.
    /// </summary>
    private IEnumerator GameTimer() {
        yield return null;
        _second_offset += 0.01f;
        this._elapsed_time += Time.deltaTime;
        Text.text = (this.Timer - _elapsed_time).ToString("F2");
        // The colour depends on elapsed time, not time left: past 10 elapsed seconds the text
        // turns red.
        if (_elapsed_time > 10f) {
            Text.color = Color.red;
        } else {
            Text.color = Color.yellow;
        }
        if (this._elapsed_time >= this.Timer) {
            FinishGameFail();
        } else {
            // Each frame's step starts the next one and stores it, so the Finish methods can stop
            // whichever step is pending.
            if (_cor_time != null) {
                StopCoroutine(this._cor_time);
            }
            _cor_time = StartCoroutine(GameTimer());
        }
    }

    private IEnumerator CorEnd() {
        yield return new WaitForSeconds(1f);
    }


}
