/*
 * Optionally finds this object's Animator in Awake, then in Start plays the named state at _Speed.
 */
using UnityEngine;
using UnityEngine.Events;

public class OBRAZOSetAnimSpeed : MonoBehaviour
{
	public bool scanAnimator;
	public Animator _Animator;
	public string _State;
	public float _Speed;
	public bool _onStart;

	private void Awake()
	{
		if (this.scanAnimator)
		{
			this._Animator = GetComponent<Animator>();
		}
	}

	private void Start()
	{
		if (this._onStart)
		{
			this._Animator.Play(this._State);
			// A speed of 0 means a random speed between 0.3 and 1.4 is picked.
			if (this._Speed == 0f)
			{
				this._Speed = UnityEngine.Random.Range(0.3f, 1.4f);
			}
			this._Animator.speed = this._Speed;
		}
	}

	private void Update()
	{
	}
}
