/*
 * Drives an Android ad plugin through AndroidJavaObject calls. Start registers the instance as
 * Inst, and once CAD sets NeedInitial, Enable runs Init lazily. Init creates the Java activity,
 * reads the screen density, picks the largest banner size that fits and keeps the plugin instance
 * in m_ADInstance. Later Enable calls push the display type and visibility to that instance.
 * Deinit hides the ad and clears the initialised flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class ADAndroidObj : MonoBehaviour, ADObjBase 
{
	private const string m_Key = "YOUR_AD_KEY";
	private static AndroidJavaObject m_ADInstance;
	private static ADAndroidObj m_Inst = null;
	private bool m_NeedInitial = false;
	private bool m_Initialed = false;
	private bool m_bEnableDebug= false;
	private bool m_bEnable = true;
	private int	 m_DisplayType=1; // 1: banner, 2:inser
	/// <summary>
	/// Density returned by the Java side during Init; GetAdMaxsize divides by it, so it stays 1
	/// until Init runs.
	/// </summary>
	private static float m_Density = 1.0f;
	
	private ADAndroidObj()
	{
		Debug.Log ("ADAndroidObj::ADAndroidObj");
	}
	
	public bool NeedInitial
	{
		get{ return m_NeedInitial; }
		set { m_NeedInitial = value; }
	}

	public static ADAndroidObj Inst
	{
		get{ return m_Inst;}
	}
	
	public bool debug
	{
		get{ return m_bEnableDebug;}
		set
		{ 
			if( m_bEnableDebug == value )
				return;
			
			m_bEnableDebug = value;
			
			// Set Android debug message
			if (m_NeedInitial && m_Initialed && m_ADInstance!=null)
				m_ADInstance.Call("EnableDebug", m_bEnableDebug);
		}
	}
	
	void Start()
	{
		if(m_Inst != null)
		{
			Debug.LogError("ADAndroidObj is not null");
		}
		m_Inst = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs Init only while ads are enabled, and Init still returns early unless NeedInitial is
	/// set.
	/// </summary>
	void OnCreateAd()
	{
		Debug.Log("ADAndroidObj OnCreateAd");
		if (!m_bEnable ) return;

		Init ();
	}

	public void Init()
	{
		if (!NeedInitial)
			return;
		
		Debug.Log("ADAndroidObj Init");

		using ( AndroidJavaObject jo = new AndroidJavaObject("common.ad.admob.ADActivity"))
		{
			if( jo != null)
			{
				// CreateActivity must run first because its returned density feeds GetAdMaxsize on
				// the next line.
				m_Density = jo.CallStatic<float>("CreateActivity");		
				Vector2 DIPmax = GetAdMaxsize(ADUtil.eDevice.Android);
				jo.CallStatic ("Init",m_Key,m_DisplayType,(int)DIPmax.x, (int)DIPmax.y);
				jo.Call("EnableDebug", m_bEnableDebug);
				m_ADInstance = jo.CallStatic<AndroidJavaObject>("inst");
			}
			Debug.Log("ADAndroidObj Init m_Initialed=true"); 
			// Once this is set, later Enable calls skip Init.
			m_Initialed = true;
		}
	}
	
	public void Deinit()
	{
		if (!m_Initialed)
			return;
		
		// CAD.Destroy calls this before clearing NeedInitial, so Enable still reaches the Java
		// EnableAD false call before the flag is reset.
		Enable (false,0);
		m_Initialed = false;
	}
	
	public void Enable(bool bShow, int type)
	{
		Debug.Log (string.Format ("ADAndroidObj OnCreateAd {0} {1} {2} {3}",bShow,type,NeedInitial,m_Initialed)); 
		// The first call with NeedInitial set initialises and falls through; with NeedInitial
		// false nothing is sent.
		if(NeedInitial && !m_Initialed)
		{
			Init ();
		}
		else if( !NeedInitial )
			return;
		
		// Skips the Java calls when visibility and type are unchanged, and hiding leaves
		// m_DisplayType as it was.
		if(m_bEnable == bShow && m_DisplayType == type)
			return;
		
		m_bEnable = bShow;
		if( m_bEnable ) 
		{
			m_DisplayType=type;
			Debug.Log (string.Format ("ADAndroidObj OnCreateAd3")); 
			m_ADInstance.CallStatic("SetDisplayType",type);
			Debug.Log (string.Format ("ADAndroidObj OnCreateAd4")); 
			m_ADInstance.CallStatic("EnableAD",true);
			Debug.Log (string.Format ("ADAndroidObj OnCreateAd5")); 
		}
		else 
		{
			m_ADInstance.CallStatic("EnableAD",false);
		}
	}
	
	public float GetDensity()
	{
		if( m_ADInstance != null )
			return m_ADInstance.CallStatic<float>("GetDensity");	
		else
			return 0f;
	}
	
	/// <summary>
	/// Candidate banner sizes in density-independent pixels, ordered smallest to largest; index 0
	/// is the fallback.
	/// </summary>
	private static List<Vector2> m_SizeList = new List<Vector2>
	{
		new Vector2(320,50),
		new Vector2(468,60),
		new Vector2(728,90),
	};
	public static Vector2 GetAdMaxsize(ADUtil.eDevice devicetype)
	{
		float CurScreenWidth = Screen.width;  // this value is from PixelX
		float CurScreenHeight = Screen.height; // this value is from PixelY
		//Get the Device View Port width and height in pixel
		
		float ScreenWidth =  320 * CurScreenWidth / 480f;
		float ScreenHeight = 50 * CurScreenHeight / 320f;
		
		// Example: an 800x480 screen gives 533.3x75 scaled pixels. At density 1.5 that is about
		// 355.6x50, so 728x90 and 468x60 fail and 320x50 is returned.
		float DIPScreenWidth = ScreenWidth/m_Density;
		float DIPScreenHeight = ScreenHeight/m_Density;
		
		// Walks from the largest size down so the first fit is the biggest.
		for(int i = (m_SizeList.Count-1); i>=0; i--)
		{
			Vector2 size = m_SizeList[i];
			if(DIPScreenWidth >= size.x && DIPScreenHeight >= size.y)
			{
				Debug.Log(string.Format("ADAndroidObj GetAdMaxsize({0},{1}) density={2} DIPSize({3},{4})",ScreenWidth,ScreenHeight, m_Density,size.x,size.y));
				return new Vector2(size.x,size.y);
			}
		}
		//The SmallestBanner must Be the smallest Size.
		Debug.Log(string.Format("ADAndroidObj GetAdMaxsize({0},{1}) density={2} DIPSize({3},{4})",ScreenWidth,ScreenHeight, m_Density,m_SizeList[0].x,m_SizeList[0].y));
		return new Vector2(m_SizeList[0].x,m_SizeList[0].y);
	}
}
