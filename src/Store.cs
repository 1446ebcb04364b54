using System;
using System.Collections;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using PixelCrushers.DialogueSystem;

/// <summary>
/// Timed shopping combo. Buying the shown item extends the streak, buying any other item ends it,
/// and running out of time cashes out.
/// </summary>
public class Store : MonoBehaviour
{
	public List<GameObject> Items;

	public ObjectiveStore Objective;

	public int Combo;

	public bool _started;

	private Coroutine _cor_timer;

	public Slider _Slider;

	public Image Fill;

	public Text _Text;

	private float TheTime = 100f;

	private string _title = "No Shopping Spree";

	public int Reward;

	public GameObject Frame;

	public CruiseShop Cruiseshop;

	public bool estrenada;

	public Vector3 ObjRot = new Vector3(0f, 180f, 0f);

	public GameObject ReferenceDis;

	public Camera MyCam;

	public event Store.HandlerStore OnCashOut;

	public void LoadPurchasables()
	{
		StartCoroutine(WaitASec());
	}

	/// <summary>
	/// Waits 3 s so the items have settled, then drops those more than 50 units away from
	/// ReferenceDis.
	/// </summary>
	private IEnumerator WaitASec()
	{
		yield return new WaitForSeconds(3f);
		for (int i = 0; i < Items.Count; i++)
		{
			for (int j = 0; j < Items.Count; j++)
			{
				var dis = Vector3.Distance(ReferenceDis.transform.position, Items[j].transform.position);
				if (dis > 50)
				{
					// Removing while iterating forward skips the item that shifts into slot j,
					// which is why the outer loop repeats the whole scan.
					Items.Remove(Items[j]);
				}
			}
		}

	}

	private void Awake()
	{
		// A Combo of -1 means no streak is running, and the next purchase starts one.
		this.Combo = -1;
		this.UpdateList();
	}

	public void StartTheShite()
	{
		this.Combo = -1;
		this.UpdateList();
	}

	private void Update()
	{
		// Once the first purchase has happened, an empty list destroys the store. This can start
		// several Suicide coroutines before the object is gone.
		if (this.Items.Count == 0 & estrenada)
		{
			StartCoroutine(Suicide());
		}
		if (this.Objective.Son != null)
		{
			// Keeps the displayed item pinned at the Objective origin every frame.
			this.Objective.Son.transform.localPosition = Vector3.zero;
		}
	}

	private void HandlePurchase(Prop sender)
	{
		estrenada = true;
		if (this.Combo == -1)
		{

			this.Items.Remove(sender.gameObject);
			this.StartStreak();
		}
		else
		{
			Debug.Log(sender.PurchaseName);
			Debug.Log(Objective.Son.GetComponent<Prop>().PurchaseName);
	
			if (sender.PurchaseName == Objective.Son.GetComponent<Prop>().PurchaseName)
			{

				this.Items.Remove(sender.gameObject);
				this.ContinueStreak();
			}
			else
			{

				this.Items.Remove(sender.gameObject);
				EndStreak();
				Debug.Log("3");
			}
		}
	}

	private void EndStreak()
	{
		Debug.Log("End Streak");
		this.CashOut();
		if (!object.ReferenceEquals(this._cor_timer, null))
		{
			StopCoroutine(this._cor_timer);
		}
		if (MyCam != null)
		{
			MyCam.enabled = false;
		}
	}

	private void StartStreak()
	{
		if (MyCam != null)
		{
			MyCam.enabled = true;
		}
		this.Combo = 0;
		this.GenerateItem();
		this._Text.gameObject.SetActive(true);
		this._Slider.gameObject.SetActive(true);
		this.Frame.SetActive(true);
		if (!object.ReferenceEquals(this._cor_timer, null))
		{
			StopCoroutine(this._cor_timer);
		}
		this._cor_timer = StartCoroutine(this.PurchaseTimer(this.TheTime));
	}

	private void ContinueStreak()
	{
		this.Combo++;
		this._Text.text = "x" + this.Combo.ToString();
		this.GenerateItem();
		this.HandleTime();
		if (!object.ReferenceEquals(this._cor_timer, null))
		{
			StopCoroutine(this._cor_timer);
		}
		// A combo that HandleTime cashed out (the cruise shop's win) starts no new timer.
		if (this.Combo != -1)
		{
			this._cor_timer = StartCoroutine(this.PurchaseTimer(this.TheTime));
		}
	}

	private void HandleTime()
	{
		// Only the listed combo counts change reward, title and time. Counts in between keep the
		// last tier's values, e.g. combo 4 still pays 3.
		switch (this.Combo)
		{
		case 0:
			this.Reward = 0;
			this._title = "NO COMBO";
			if (this.Cruiseshop != null)
			{
				this.Reward = 0;
			}
			TheTime = 100f;
			break;
		case 1:
			this.Reward = 1;
			this._title = "BASIC SHOPPER";
			if (this.Cruiseshop != null)
			{
				this.Reward = 0;
			}
			TheTime = 100f;
			break;
		case 3:
			this.Reward = 3;
			TheTime = 90f;
			this._title = "DECENT SHOPPER";
			if (this.Cruiseshop != null)
			{
				this.Reward = 0;
			}
			break;
		case 5:
			this.Reward = 6;
			TheTime = 80f;
			this._title = "STUDIED SHOPPER";
			if (this.Cruiseshop != null)
			{
				this.Reward = 0;
			}
			break;
		case 7:
			this.Reward = 10;
			TheTime = 70f;
			this._title = "AMATEUR SHOPPER";
			if (this.Cruiseshop != null)
			{
				this.Reward = 0;
			}
			break;
		case 10:
			this.Reward = 15;
			TheTime = 60f;
			this._title = "PRO SHOPPER";
			if (this.Cruiseshop != null)
			{
				this.Reward = 0;
			}
			break;
		case 14:
			this.Reward = 20;
			TheTime = 50f;
			this._title = "FLORAL SHOPPER";
			// With a CruiseShop, rewards stay 0 and reaching combo 14 cashes out and reports a
			// win.
			if (this.Cruiseshop != null)
			{
				this.CashOut();
				if (this.Cruiseshop != null)
				{
					this.Cruiseshop.Resetti();
				}
				this.Cruiseshop.Win();
			}
			break;
		case 20:
			this.Reward = 30;
			TheTime = 30f;
			this._title = "MASTER SHOPPER";
			break;
		case 30:
			this.Reward = 50;
			TheTime = 20f;
			this._title = "LEGENDARY SHOPPER";
			break;
		case 40:
			this.Reward = 75;
			TheTime = 10f;
			this._title = "OVERLORD SHOPPER";
			break;
		// From 50 on TheTime is left unchanged, so the window stays at 10 steps.
		case 50:
			this.Reward = 100;
			
			this._title = "BOSS SHOPPER";
			break;
		case 60:
			this.Reward = 125;
			
			this._title = "SHOPPER 2420";
			break;
		case 70:
			this.Reward = 150;
			this._title = "BROKEN SHOPPER";
			break;
		case 100:
			this.Reward = 200;
			this._title = "SHOPPER OF SHOPPERS";
			break;
		}
	}

	public void GenerateItem()
	{
		if (Items.Count >= 0)
		{
			// The previous target is removed before a new one is picked, so at most one target
			// exists.
			Destroy(Objective.Son);
			int idx = UnityEngine.Random.Range(0, Items.Count);
			if (Items.Count > 0)
			{
				Objective.transform.localEulerAngles = Vector3.zero;
			    // The clone's Rigidbody is removed so physics cannot move it away from the display
			    // slot.
			    GameObject son = Instantiate(Items[idx].gameObject, Objective.transform.position, Quaternion.identity);
			    Rigidbody rb = son.GetComponent<Rigidbody>();
			    if (rb != null)
			    {
				    Destroy(rb);
				}

			    son.transform.Rotate(ObjRot);
				son.transform.parent = Objective.transform;
				// Sets world position to zero while the clone is parented; the item's offsets are
				// applied after this.
				son.transform.position = Vector3.zero;
			    Objective.Son = son;
			    Vector3 euler = Items[idx].gameObject.GetComponent<Prop>().purchaserotoffset;
				Objective.Son.transform.localEulerAngles = euler;
                Objective.Son.transform.Translate(Items[idx].gameObject.GetComponent<Prop>().purchasetraoffset);
			}
			else
			{
				this.CashOut();
				Debug.Log("0");
			}
		}
		else
		{
			Debug.Log("1");
			this.CashOut();
		}
	}

	/// <summary>
	/// A reward is announced only when it is above 0. The rest always resets the UI, combo and
	/// time, and StopAllCoroutines also ends the timer restarted above.
	/// </summary>
	private void CashOut()
	{
		if (this.Reward > 0)
		{
			if (!object.ReferenceEquals(this._cor_timer, null))
			{
				StopCoroutine(this._cor_timer);
			}
			this._cor_timer = StartCoroutine(this.PurchaseTimer(this.TheTime));
			DialogueManager.ShowAlert(this._title);
			this._title = string.Empty;
			AkSoundEngine.PostEvent("play_sx_domoparadisso_UI_youlikethis", gameObject);
			if (this.OnCashOut != null)
			{
				this.OnCashOut(this);
			}
		}
		Destroy(Objective.Son);
		this._Text.gameObject.SetActive(false);
		this._Slider.gameObject.SetActive(false);
		this.Frame.SetActive(false);
		this.Combo = -1;
		this._Text.text = "x0";
		this.Reward = 0;
		this.TheTime = 100f;
		StopAllCoroutines();
		if (this.Cruiseshop != null)
		{
			this.Cruiseshop.Resetti();
		}
	}

	/// <summary>
	/// Runs time steps of 0.1 s each, so 100 means 10 s. Above 2/3 of the bar it is green, above
	/// 1/3 yellow, otherwise red.
	/// </summary>
	private IEnumerator PurchaseTimer(float time)
	{
		this._Slider.maxValue = time;
		this._Slider.value = time;
		for (int i = 0; i < time; i++)
		{
			yield return new WaitForSeconds(0.1f);
			this._Slider.value = time - i;
			if (this._Slider.value > this._Slider.maxValue / 3f + this._Slider.maxValue / 3f)
			{
				this.Fill.color = Color.green;
			}
			else if (this._Slider.value < this._Slider.maxValue / 3f + this._Slider.maxValue / 3f && this._Slider.value > this._Slider.maxValue / 3f)
			{
				this.Fill.color = Color.yellow;
			}
			else if (this._Slider.value < this._Slider.maxValue / 3f)
			{
				this.Fill.color = Color.red;
			}
		}
		this.EndStreak();
		Debug.Log("2");
		yield break;
	}

	/// <summary>
	/// Subscribes to every Prop once, even when called again for the same items, and the list may
	/// shrink later without unsubscribing.
	/// </summary>
	private void UpdateList()
	{
		foreach (GameObject item in this.Items)
		{
			if (item.GetComponent<Prop>() != null)
			{
                item.transform.GetComponent<Prop>().OnPurchase -= new Prop.HandlerProp(this.HandlePurchase);
                item.transform.GetComponent<Prop>().OnPurchase += new Prop.HandlerProp(this.HandlePurchase);
			}
		}
	}

	private IEnumerator Suicide()
	{
		
		yield return new WaitForSeconds(0.7f);
		if (MyCam != null)
		{
			MyCam.enabled = false;
		}
		Destroy(this.gameObject);
		yield break;
	}

	public delegate void HandlerStore(Store sender);
}
