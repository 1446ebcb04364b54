/*
 * Runs a tab bar. Prepare must be called first: it sets the active flag, subscribes to the child
 * OBRAZOButtons and shows the current tab. Arrow keys, Tab or button presses hide the current tab,
 * change _index with wrap-around and show the new one. Each switch raises OnTabbed, and the quest
 * log is open only while tab 2 is current.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;

public class TabCtrl : MonoBehaviour
{
    public delegate void HandlerTabs(TabCtrl sender);
    public event HandlerTabs OnTabbed;

    /// <summary>
    /// Gates every browse and button action; it stays false until Prepare runs.
    /// </summary>
    bool _active = false;

   public bool Active
    {
        get
        {
            return _active;
        }
        set
        {
            _active = value;
        }
    }

    /// <summary>
    /// The list order defines the tab indices; index 2 is the quest log tab.
    /// </summary>
    public List<OBRAZOButton> _Tabs;

    private int _index = 0;
    public int Index
    {
        get
        {
            return _index;
        }
        set
        {
            _index = value;
        }
    }


    public QuestLogWindow QuestLog;

    /// <summary>
    /// Right arrow and Tab move forward and left arrow moves back; both do nothing until Prepare
    /// has set _active.
    /// </summary>
    void Update()
    {
        if ((Input.GetKeyDown(KeyCode.RightArrow)) || (Input.GetKeyDown(KeyCode.Tab)))
            BrowseRight();
        if (Input.GetKeyDown(KeyCode.LeftArrow))
            BrowseLeft();

    }

    /// <summary>
    /// Subscribes to the direct children's buttons only, then shows the tab at the stored index.
    /// </summary>
    public void Prepare()
    {
        _active = true;
        foreach (Transform child in this.transform)
        {
            OBRAZOButton button = child.GetComponent<OBRAZOButton>();
            if ((object)button != null)
            {
                button.Active = true;
                button.Prepare();
                button.OnOBRAZOButtonPressed += HandleOBRAZOButton;
            }
        }

        GoToTab(_index);
    }


    void OnDestroy()
    {

        foreach (Transform child in this.transform)
        {
            OBRAZOButton button = child.GetComponent<OBRAZOButton>();
            if ((object)button != null)
            {
                button.Active = false;
                button.OnOBRAZOButtonPressed -= HandleOBRAZOButton;
            }
        }

    }

    /// <summary>
    /// Hides the current tab first; if the sender is not in _Tabs, no tab is shown again.
    /// </summary>
    void HandleOBRAZOButton(OBRAZOButton sender)
    {
        if (_active)
        {
            _Tabs[_index].Hide();

            if (Index == 2)
            {
                if (QuestLog.IsOpen is false)
                    QuestLog.Open();
            }
            else
                if (QuestLog.IsOpen != false) { }

            // Matches buttons by reference, so the sender must be the same instance stored in
            // _Tabs.
            for (int x = 0; x < _Tabs.Count; x++)
                if ((object)_Tabs[x] == (object)sender)
                {
                    _index = x;
                    GoToTab(_index);
                    return;
                }
        }
    }


    /// <summary>
    /// Wraps at the end: with 4 tabs, index 3 goes to 0.
    /// </summary>
    public void BrowseRight()
    {

        if (_active)
        {
            _Tabs[_index].Hide();

            if (_index >= _Tabs.Count-1)
                _index = 0;
            else
                _index += 1;

            GoToTab(_index);
        }
    }

    /// <summary>
    /// Wraps at the start: with 4 tabs, index 0 goes to 3.
    /// </summary>
    public void BrowseLeft()
    {
        if (_active)
        {
            _Tabs[_index].Hide();

            if (_index == 0)
                _index = _Tabs.Count-1;
            else
                _index -= 1;

            GoToTab(_index);
        }
    }

    /// <summary>
    /// Subscribers get OnTabbed before the new tab is shown.
    /// </summary>
    private void GoToTab(int index)
    {
        if (_active)
        {
            if (OnTabbed != null)
                OnTabbed(this);

            // A null slot is skipped, but the quest log is still opened or closed.
            if (_Tabs[index] != null)
                _Tabs[index].Show();

            if (Index == 2)
            {
                if (QuestLog.IsOpen is false)
                    QuestLog.Open();
            }
            else
                if (QuestLog.IsOpen != false)
                    QuestLog.Close();
        }
    }


}
