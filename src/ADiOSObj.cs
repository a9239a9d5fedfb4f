/*
 * Keeps ad state in memory behind ADObjBase without calling any native code. Start registers the
 * instance as Inst. Enable records the requested visibility and display type, but only once
 * NeedInitial is true, and its first such call runs Init, which only sets the initialised flag.
 * GetDensity always returns zero.
 */
using UnityEngine;


public class ADiOSObj : MonoBehaviour, ADObjBase 
{
	private bool m_Initialed = false;
	private bool m_NeedInitial = false;
	private bool m_bEnableDebug  = false;
	private static ADiOSObj m_Inst = null;
	private bool m_bEnable = true;
	private int m_DisplayType = 1;
	
	
	public bool NeedInitial
	{
		get{ return m_NeedInitial; }
		set { m_NeedInitial = value; }
	}
	public static ADiOSObj Inst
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
		}
	}
	
	public void Init()
	{
	
		if(!m_Initialed)
		{
			Debug.Log("ADiOSObj Init m_Initialed=true");
			m_Initialed = true;	
		}

	}
	
	public void Deinit()
	{
	}
	
	// typed 1 :Banner 2: JOINER
	public void Enable(bool bShow,int type)
	{
		Debug.Log (string.Format ("ADiOSObj OnCreateAd {0} {1}", bShow, type)); 
		Debug.Log (string.Format ("ADiOSObj OnCreateAd1 {0} {1}", NeedInitial, m_Initialed)); 
		
		// When NeedInitial is true the first call initialises and then carries on; when it is
		// false Enable returns without recording anything.
		if(NeedInitial && !m_Initialed)
		{
			Init ();
		}
		else if( !NeedInitial )
			return;
		
		// Repeating the current state returns early, and hiding keeps the last display type.
		if(m_bEnable == bShow && m_DisplayType == type)
			return;
		
		m_bEnable = bShow;
		if( m_bEnable ) 
		{
			m_DisplayType = type;
		}
		else 
		{
		}
	}
	
	private void Start()
	{
		if(m_Inst != null)
		{
			Debug.LogError("ADiOSObj is not null");
		}
		m_Inst = this;
	}
	
	public float GetDensity()
	{
		return 0f;
	}
}
