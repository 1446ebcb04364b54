/*
 * Animate plays the Animator state named in _State.
 */
using UnityEngine;
using DG.Tweening;

public class OBRAZOPlayAnimOnTrigger : MonoBehaviour
{
    public Animator _Animator;
    public string _State;

    public void Animate()
    {
        _Animator.Play(_State);
    }
}
