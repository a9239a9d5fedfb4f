/*
 * Forwards ad calls to the Android ad component through ADObjBase. Init takes ADAndroidObj.Inst,
 * which that component's Start must already have set, and turns on its NeedInitial. Every other
 * call goes through only while that reference is non-null, and otherwise gives false or 0.
 */
using UnityEngine;

public class CAD
{
	public CAD()
	{
	}
	
	public void Init()
	{
		// create Object
		m_Data = ADAndroidObj.Inst;
		if( m_Data != null )
			m_Data.NeedInitial = true;
	}
	
	public void Destroy()
	{
		if( m_Data != null )
		{
			m_Data.Deinit ();
			m_Data.NeedInitial = false;
			m_Data = null;
		}
	}
	
	public void Show(bool bValue, int displaytype)
	{
		if (m_Data != null )
		{
			m_Data.Enable(bValue,displaytype);
		}
	}

	public bool debug
	{
		get{if( m_Data == null ) return false; return m_Data.debug;}
		set{if( m_Data != null ) m_Data.debug = value;}
	}
	
	public float GetDensity()
	{
		if( m_Data != null )
			return m_Data.GetDensity();	
		else
			return 0f;
	}
	
	private ADObjBase m_Data;
}


public class ADUtil
{
	public enum eDevice{ Android, iPhone, iPad}
}
