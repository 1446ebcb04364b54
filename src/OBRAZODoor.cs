/*
 * Moves an object between its Awake position and that position shifted by OffsetX, OffsetY and
 * OffsetZ, using an iTween move with Time, Delay and quadratic easing. OnActive toggles between
 * open and closed, and _onanim blocks toggling while a move runs. It is cleared by the Finished
 * and OnFinishedClose callbacks that iTween calls when a move ends. After opening, isReturn starts
 * an immediate close, and InformSequencer sends "End" to the Dialogue System sequencer.
 */
using System.Collections;
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class OBRAZODoor : MonoBehaviour, IOnActivate
{
    public string wwiseevent;
    public float OffsetX;
    public float OffsetY = 1;
    public float OffsetZ;
    public float Time;
    public float Delay;
    public bool InformSequencer;
    private Vector3 _originalvector;
    private Vector3 _targetvector;
    private bool _onanim = false;
    private bool _open = false;
    public bool isDoor = false;
    public bool isAquanetas = false;
    public bool isReturn = false;
    
    public int yoffsetsecret = 0;
    
    void Awake()
    {
        // Captured once, so later moves of the object do not shift either end point.
        _originalvector = transform.position;
        _targetvector = new Vector3(OffsetX,OffsetY,OffsetZ) + transform.position;
    }

    public void OnDoor()
    {
        if(isDoor)
        {
            if(!_onanim)
            {
                if(_open)
                {
                    Close();
                    _open = false;
                }
                else
                {
                    Open();
                    _open = true;
                }  
            }   
        }
    }

    #region IOnActivate implementation

    public void OnActive()
    {

        if(isDoor)
        {
            OnDoor();
        }
        else if(_onanim == false)
            {
                if(_open)
                {
                    Close();
                }
                else
                {
                    Open();
                }  
            } 
    }

    public void OnDeactive()
    {
        // Closes even when already closed, replaying the sound and the move.
        if(_onanim == false)
        {
            Close();
        }
    }

    #endregion

    public void Open()
    {


            if(isAquanetas)
            {
                AkSoundEngine.PostEvent("play_sx_aquanet_templedoors_generic",gameObject);
            }

            AkSoundEngine.PostEvent(wwiseevent,gameObject);

            Debug.Log("OPEN SESAME");
    
            if(GetComponent<Animator>() != null)
            {
                GetComponent<Animator>().Play("Prepare");
            }

           
            _onanim = true;
            _open = true;

            // Stopping first lets a new move replace one still in progress; Open itself does not
            // check _onanim.
            iTween.Stop(this.gameObject);
            
            var Hash = new Hashtable();
            Hash.Add("position", _targetvector);
            Hash.Add("time", Time);
            Hash.Add("delay", Delay);
            Hash.Add("easetype", "easeinoutquad");
            Hash.Add("OnComplete", "Finished");
           

            iTween.MoveTo(gameObject, Hash);
           
    }

    public void Close()
    {

        if(isAquanetas)
        {
            AkSoundEngine.PostEvent("play_sx_aquanet_templedoors_generic",gameObject);
        }

        Debug.Log("close");
        _onanim = true;
        _open = false;
        iTween.Stop(this.gameObject);


        var Hash = new Hashtable();
        // The lowered y persists: with yoffsetsecret 2 and a closed y of 5, this and every later
        // close go to 3. Resetting it to 0 below applies the shift only once.
        _originalvector.y -= yoffsetsecret;
        Hash.Add("position", _originalvector);
        Hash.Add("time", Time);
        Hash.Add("delay", Delay);
        Hash.Add("easetype", "easeinoutquad");
        Hash.Add("OnComplete", "OnFinishedClose");

        iTween.MoveTo(gameObject, Hash);

        yoffsetsecret = 0;
    }

    public void OnFinishedClose()
    {
        _onanim = false;
    }

    public void Die()
    {
        iTween.Stop(this.gameObject);
        Destroy(this.gameObject);
    }

    public void Finished()
    {
        // Cleared before the isReturn close, which then sets it again. The sequencer message is
        // still sent when that close starts.
        _onanim = false;
        
        if(isReturn)
        {
            Close();
        }

        if(InformSequencer)
        {
            DialogueManager.Instance.SendMessage("OnSequencerMessage","End");
        }
    }
}
