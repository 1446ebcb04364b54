using System;
using System.Collections.Generic;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
 
namespace Dalralia.DataManager
{
	public class EzDataManager : MonoBehaviour 
	{
 
		#region Singleton
		///////////////////////////////////////////////////////////////////////////
		// SINGLETON THINGS AND CONSTRUCTOR
		///////////////////////////////////////////////////////////////////////////
		static EzDataManager _instance = null;
		static bool applicationIsQuitting = false;
 
		protected EzDataManager() {}
 
		public static EzDataManager Instance 
		{
			get 
			{
				if (_instance == null) 
				{
					if (applicationIsQuitting)
					{
						return null;
					}
					var singletonObject = new GameObject("(singleton) " + typeof(EzDataManager).ToString());
					_instance = singletonObject.AddComponent<EzDataManager>();
					DontDestroyOnLoad(singletonObject);
				}
				return _instance;
			}
		}

		private void OnApplicationQuit()
		{
			applicationIsQuitting = true;
			if(autoDataSave)
			{
				AutomaticSaveAll();
			}
		}
		private void Awake()
		{		
			if (_instance != null)
			{
				Debug.Log("[EZ][DataManager] There cannot be two EzDataManagers active at the same time. Destryoing this one!");
				return;
			}
			_instance = this;
			DontDestroyOnLoad(gameObject);
			if(autoDataLoad)
			{
				AutomaticLoadAll();	
			}
		}
		private void OnApplicationPause (bool pause)
		{
			if(pause && autoDataSave)
			{
				AutomaticSaveAll();
			}
		}
		private void OnApplicationFocus (bool focus)
		{
			if (!focus && autoDataSave)
			{
				AutomaticSaveAll();
			}
		}
		#endregion

		#region Automatic Functions
#pragma warning disable 0109
		public bool autoDataSave = true;
		public bool autoDataLoad = true;

		public string CTGSTRT_0="Globals";


		public readonly int CTGEND_0=64;

		public int count_likes;

		public List<int> placement_likes_domo;
		
		public string brokensave;
		
		public int money;

		public int illuminatis;

		public List<int> placement_likes_aquanet;
		
		public List<int> placement_likes_cruise;
		
		public List<int> placement_likes_geocity;
		
		public List<int> placement_likes_innernet;
		
		public List<int> placement_likes_axis;
		
		public string domodb;
		
		public string aquadb;
		
		public string cruisedb;
		
		public string innernetdb;
		
		public string axisdb;
		
		public string geocitydb;

		public List<int> playerequipment;

		public List<int> placement_mashables_domo;
		
		public List<int> placement_mashables_aquanet;
		
		public List<int> placement_mashables_cruise;
		
		public List<int> placement_mashables_geocity;
		
		public List<int> placement_mashables_innernet;
		
		public List<int> placement_mashables_axis;

		public List<int> placement_atm_domo;
		
		public List<int> placement_atm_aquanet;
		
		public List<int> placement_atm_cruise;
		
		public List<int> placement_atm_innernet;
		
		public List<int> placement_atm_axis;
		
		public List<int> placement_atm_geocity;

		public List<int> placement_cam_axis;
		
		public List<int> placement_cam_domo;
		
		public List<int> placement_cam_aquanet;
		
		public List<int> placement_cam_cruise;
		
		public List<int> placement_cam_geocity;
		
		public List<int> placement_cam_innernet;

		public List<int> aquanetxy;

		public int aquanetx;
		
		public int aquanety;
		
		public bool eyeoftruth;

		public bool cardupgrade;

		public bool illuminatilens;

		public bool aquafell;

		public int blacklibrarylevel;

		public int cruisekeys;

		public int vandalisms;

		public float posx;
		
		public float posy;
		
		public float posz_;

		public List<int> plinthpass;

		public List<int> cradlepass;

		public List<int> labrynthpass;
		
		public int levenumber;
		
		public int levelsave;

		public UnityEngine.Vector3 posaxis;
		
		public UnityEngine.Vector3 posdomo;
		
		public UnityEngine.Vector3 posaquanet;
		
		public UnityEngine.Vector3 poscruise;
		
		public UnityEngine.Vector3 posgeocity;
		
		public UnityEngine.Vector3 posinnernet;

		public bool illusdomo;
		
		public bool illusaxis;
		
		public bool illusaquanet;
		
		public bool illuscruise;
		
		public bool illusgeocity;

		// Unity Assets - Generic Getters and Setters

		#region Variable Generic GetByName And SetByName Functions
		#region Float
		public static bool GetFloatByName(string varName, out float value)
		{
			value = 0f;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				case "posx": value = Instance.posx; return true;
				case "posy": value = Instance.posy; return true;
				case "posz_": value = Instance.posz_; return true;
				default: return false;
			}
		}
		public static bool SetFloatByName(string varName, float value)
		{
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				case "posx": Instance.posx = value; return true;
				case "posy": Instance.posy = value; return true;
				case "posz_": Instance.posz_ = value; return true;
				default: return false;
			}
		}
		#endregion
		#region Int
		public static bool GetIntByName(string varName, out int value)
		{
			value = 0;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				case "count_likes": value = Instance.count_likes; return true;
				case "money": value = Instance.money; return true;
				case "illuminatis": value = Instance.illuminatis; return true;
				case "aquanetx": value = Instance.aquanetx; return true;
				case "aquanety": value = Instance.aquanety; return true;
				case "blacklibrarylevel": value = Instance.blacklibrarylevel; return true;
				case "cruisekeys": value = Instance.cruisekeys; return true;
				case "vandalisms": value = Instance.vandalisms; return true;
				case "levenumber": value = Instance.levenumber; return true;
				case "levelsave": value = Instance.levelsave; return true;
				default: return false;
			}
		}
		public static bool SetIntByName(string varName, int value)
		{
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				case "count_likes": Instance.count_likes = value; return true;
				case "money": Instance.money = value; return true;
				case "illuminatis": Instance.illuminatis = value; return true;
				case "aquanetx": Instance.aquanetx = value; return true;
				case "aquanety": Instance.aquanety = value; return true;
				case "blacklibrarylevel": Instance.blacklibrarylevel = value; return true;
				case "cruisekeys": Instance.cruisekeys = value; return true;
				case "vandalisms": Instance.vandalisms = value; return true;
				case "levenumber": Instance.levenumber = value; return true;
				case "levelsave": Instance.levelsave = value; return true;
				default: return false;
			}
		}
		#endregion
		#region Bool
		public static bool GetBoolByName(string varName, out bool value)
		{
			value = false;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				case "eyeoftruth": value = Instance.eyeoftruth; return true;
				case "cardupgrade": value = Instance.cardupgrade; return true;
				case "illuminatilens": value = Instance.illuminatilens; return true;
				case "aquafell": value = Instance.aquafell; return true;
				case "illusdomo": value = Instance.illusdomo; return true;
				case "illusaxis": value = Instance.illusaxis; return true;
				case "illusaquanet": value = Instance.illusaquanet; return true;
				case "illuscruise": value = Instance.illuscruise; return true;
				case "illusgeocity": value = Instance.illusgeocity; return true;
				default: return false;
			}
		}
		public static bool SetBoolByName(string varName, bool value)
		{
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				case "eyeoftruth": Instance.eyeoftruth = value; return true;
				case "cardupgrade": Instance.cardupgrade = value; return true;
				case "illuminatilens": Instance.illuminatilens = value; return true;
				case "aquafell": Instance.aquafell = value; return true;
				case "illusdomo": Instance.illusdomo = value; return true;
				case "illusaxis": Instance.illusaxis = value; return true;
				case "illusaquanet": Instance.illusaquanet = value; return true;
				case "illuscruise": Instance.illuscruise = value; return true;
				case "illusgeocity": Instance.illusgeocity = value; return true;
				default: return false;
			}
		}
		#endregion
        #region GameObject
        public static bool GetGameObjectByName(string varName, out UnityEngine.GameObject value)
        {
            value = null;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
        public static bool SetGameObjectByName(string varName, UnityEngine.GameObject value)
        {
            if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
		#endregion
		#region String
		public static bool GetStringByName(string varName, out string value)
		{
			value = string.Empty;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				case "brokensave": value = Instance.brokensave; return true;
				case "domodb": value = Instance.domodb; return true;
				case "aquadb": value = Instance.aquadb; return true;
				case "cruisedb": value = Instance.cruisedb; return true;
				case "innernetdb": value = Instance.innernetdb; return true;
				case "axisdb": value = Instance.axisdb; return true;
				case "geocitydb": value = Instance.geocitydb; return true;
				default: return false;
			}
		}
		public static bool SetStringByName(string varName, string value)
		{
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				case "brokensave": Instance.brokensave = value; return true;
				case "domodb": Instance.domodb = value; return true;
				case "aquadb": Instance.aquadb = value; return true;
				case "cruisedb": Instance.cruisedb = value; return true;
				case "innernetdb": Instance.innernetdb = value; return true;
				case "axisdb": Instance.axisdb = value; return true;
				case "geocitydb": Instance.geocitydb = value; return true;
				default: return false;
			}
		}
		#endregion
		#region UnityEngine.Vector2
		public static bool GetVector2ByName(string varName, out UnityEngine.Vector2 value)
		{
			value = UnityEngine.Vector2.zero;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
		}
		public static bool SetVector2ByName(string varName, UnityEngine.Vector2 value)
		{
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
		}
		#endregion
		#region UnityEngine.Vector3
		public static bool GetVector3ByName(string varName, out UnityEngine.Vector3 value)
		{
			value = UnityEngine.Vector3.zero;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				case "posaxis": value = Instance.posaxis; return true;
				case "posdomo": value = Instance.posdomo; return true;
				case "posaquanet": value = Instance.posaquanet; return true;
				case "poscruise": value = Instance.poscruise; return true;
				case "posgeocity": value = Instance.posgeocity; return true;
				case "posinnernet": value = Instance.posinnernet; return true;
				default: return false;
			}
		}
		public static bool SetVector3ByName(string varName, UnityEngine.Vector3 value)
		{
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				case "posaxis": Instance.posaxis = value; return true;
				case "posdomo": Instance.posdomo = value; return true;
				case "posaquanet": Instance.posaquanet = value; return true;
				case "poscruise": Instance.poscruise = value; return true;
				case "posgeocity": Instance.posgeocity = value; return true;
				case "posinnernet": Instance.posinnernet = value; return true;
				default: return false;
			}
		}
		#endregion
		#region UnityEngine.Vector4
		#endregion
		#region Unit.Color
        public static bool GetColorByName(string varName, out UnityEngine.Color value)
        {
            value = UnityEngine.Color.black;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
        public static bool SetColorByName(string varName, UnityEngine.Color value)
        {
            if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
		#endregion
		#region UnityEngine.Rect
        public static bool GetRectByName(string varName, out UnityEngine.Rect value)
        {
            value = new UnityEngine.Rect();
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }		
        public static bool SetRectByName(string varName, UnityEngine.Rect value)
        {
            if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
		#endregion
		#region UnityEngine.Material
        public static bool GetMaterialByName(string varName, out UnityEngine.Material value)
        {
            value = null;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
        public static bool SetMaterialByName(string varName, UnityEngine.Material value)
        {
            if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
		#endregion
        #region UnityEngine.Texture
        public static bool GetTextureByName(string varName, out UnityEngine.Texture value)
        {
            value = null;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
        public static bool SetTextureByName(string varName, UnityEngine.Texture value)
        {
            if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
		#endregion
		#region UnityEngine.Quaternion
        public static bool GetQuaternionByName(string varName, out UnityEngine.Quaternion value)
        {
            value = UnityEngine.Quaternion.identity;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
        public static bool SetQuaternionByName(string varName, UnityEngine.Quaternion value)
        {
            if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
		#endregion
		#region UnityEngine.Mesh
		#endregion
		#region UnityEngine.Transform
		#endregion
		#region UnityEngine.GameObject
		#endregion
		#region UnityEngine.Object
        public static bool GetObjectByName(string varName, out UnityEngine.Object value)
        {
            value = null;
			if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
        public static bool SetObjectByName(string varName, UnityEngine.Object value)
        {
            if(string.IsNullOrEmpty(varName))
			{ return false; }
			switch(varName)
			{
				default: return false;
			}
        }
		#endregion
		#endregion ////////////////////////////////////END VARIABLE GENERIC GET/SET ///////////////////////////////////////////////////////////////

		#region Array Generic Getter and Setter
        public static bool GetArrayByName(string arrayName, out System.Array array)
        {
            array = null;
			if(string.IsNullOrEmpty(arrayName))
			{ return false; }
			switch(arrayName)
			{
				default: return false;
			}
        }
        public static bool SetArrayByName(string arrayName, System.Array array)
        {
            if(string.IsNullOrEmpty(arrayName))
			{ return false; }
			try
			{
                switch(arrayName)
                {
					default: return false;
                }
			}
			catch(System.Exception)
			{
				return false;
			}
        }
		#endregion ////////////////////////////////////END ARRAY GENERIC GET/SET///////////////////////////////////////////////////////////////
		// PlayerPrefs Functions - Generic
		#region PlayerPrefs Functions - Generic
		public static void SaveCategoryToPlayerPrefs(string categoryName)
		{
			switch (categoryName)
			{
				case "Globals":

					PlayerPrefs.Save();
					break;
				default:
					Debug.Log("[EzDataManager] Category "+ categoryName+ " not found! Nothing to save to PlayerPrefs");
					break;
			}
		}
		public static void LoadCategoryFromPlayerPrefs(string categoryName)
		{
			switch (categoryName)
			{
				case "Globals":


					break;
				default:
					Debug.Log("[EzDataManager] Category "+ categoryName+ " not found! Nothing to load from PlayerPrefs");
					break;
			}
		}

		private void AutomaticSaveAll()
		{
			SaveAllToPlayerPrefs();
		}
		public static void SaveAllToPlayerPrefs()
		{
			PlayerPrefs.Save();
		}
		private void AutomaticLoadAll()
		{
			LoadAllFromPlayerPrefs();
		}
		public static void LoadAllFromPlayerPrefs()
		{

		}
#pragma warning restore 0109
		#endregion ////////////////////////////////END PLAYER PREFS / GENERIC JSON AND XML FUNCTIONS/////////////////////////////////

		#endregion ////////////////////////////////END AUTOMATIC FUNCTIONS ////////////////////////////////////
	}
}
