using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine.Events;
using PixelCrushers.DialogueSystem;

/// <summary>
/// Money and quest reward helpers. The balance is read from the "money" pref, and payouts go
/// through ScreenDomoParadisso.
/// </summary>
public class Glory : MonoBehaviour
{
	public int Debt;

	public int Chunk;

	public int JobsCompleted;

	public bool GeOpen;

	public bool Lux;

	public string MobJob1;

	public string MobJob2;

	public string MobJob3;

	public string GeoOpenVar;

	public string GeoOpenSequence;

	public string GeoOpenAlert;

	public string GeoLuxVar;

	public string GeoLuxSequence;

	public string GeoLuxAlert;

	private int pickpockets;

	public JallaviaUI UI;

	private ScreenDomoParadisso scr;

	public GameObject ChozaiAds;

	public void StackOfMoney()
	{
		this.scr.DebtDX(20000);
	}

	/// <summary>
	/// scr is looked up here on every frame, so the other methods only work after the first Update
	/// has run.
	/// </summary>
	private void Update()
	{
		this.Debt = Dalralia.DataManager.Prefs.EzPrefs.Load(this.Debt, "money", false, 0);
		this.scr = GameObject.Find("ScreenController").GetComponent<ScreenDomoParadisso>();
		// One third of the absolute balance, using integer division, e.g. 100000 gives 33333.
		this.Chunk = Mathf.Abs(this.Debt) / 3;
	}

	/// <summary>
	/// The seventh pickpocket completes the quest, and later calls do nothing.
	/// </summary>
	public void AddPickpocket()
	{
		this.pickpockets++;
		if (this.pickpockets < 7)
		{
			DialogueManager.ShowAlert("Intel Acquired");
		}
		if (this.pickpockets == 7)
		{
			DialogueManager.ShowAlert("QUEST COMPLETE");
			DialogueLua.SetQuestField("Gather Intel", "State", "success");
			GameObject.Find("Victims").SetActive(false);
		}
	}

	public void JobComplete()
	{
		// niceguyjobs counts finished jobs. Jobs 0 and 1 pay Chunk, job 2 clears the debt, and
		// from job 3 on each job pays 200000.
		int jobsDone = DialogueLua.GetVariable("niceguyjobs").AsInt;
		if (jobsDone < 2)
		{
			this.scr.DebtDX(this.Chunk);
			DialogueManager.Instance.ShowAlert("+$" + this.Chunk.ToString());
		}
		if (jobsDone == 2)
		{
			DialogueManager.Instance.ShowAlert("+$" + this.Chunk.ToString());
			this.scr.ClearDebt();
		}
		if (jobsDone >= 3)
		{
			DialogueManager.Instance.ShowAlert("+$200,000");
			this.scr.DebtDX(200000);
		}
		jobsDone += 1;
		DialogueLua.SetVariable("niceguyjobs", jobsDone);
	}

	public void AddMoney50()
	{
		this.scr.DebtDX(50000);
	}

	/// <summary>
	/// The check reads the local Debt, which Update overwrites from prefs on the next frame.
	/// </summary>
	public void LegalJobCompleted(int pay)
	{
		if (this.GeOpen)
		{
			this.Debt += pay;
		}
		if (this.Debt >= 10000 && !this.Lux)
		{
			this.OpenLuxuryElevator();
		}
	}

	public void CatCoinLess()
	{
		this.scr.DebtDX(2000);
	}

	public void CatCoin()
	{
		this.scr.DebtDX(20000);
	}

	public void OpenGeocity()
	{
	}

	public void OpenLuxuryElevator()
	{
		this.Lux = true;
		DialogueLua.SetVariable(this.GeoLuxVar, true);
		DialogueManager.Instance.PlaySequence(this.GeoLuxSequence);
		DialogueManager.ShowAlert(this.GeoLuxAlert);
	}
}
