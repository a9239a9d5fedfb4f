/*
 * Offers the same Facebook interface as the Android bridge, but its request methods do nothing and
 * isLogin always returns false. State changes only through the public iOSFB* methods, which store
 * the user name or raise the publish-done and publish-error flags with their messages. The
 * constructor records the instance as Inst.
 */
using UnityEngine;

public class FacebookiOSObj : MonoBehaviour, FacebookInterface {
	private static FacebookiOSObj m_Inst = null;
	private string m_UserName;
	
	//Is the facebook publish Done?
	private bool m_isPublishDone =false;
	
	// Return Err?
	private bool m_isPublishErr = false;
	
	// Publish Done Message
	private string m_PublishDoneMessage;
	
	// Publish Err Message
	private string m_PublishErrMessage;
	
	private FacebookiOSObj()
	{
		Debug.Log("FacebookiOSObj Created!");
		m_Inst = this;
	}
	
	public static FacebookiOSObj Inst
	{
		get{ return m_Inst;}
	}
	
	// get and set the user Name		
	public string UserName{
		get{return m_UserName;}
		set{ m_UserName = value;}
	}
	
	//Get Variable
	public bool isPublishDone{
		get{return m_isPublishDone;}
		set{ m_isPublishDone = value;}
	}
	
	//Get Variable
	public bool isPublishErr{
		get{return m_isPublishErr;}
		set{ m_isPublishErr = value;}
	}
	
	public string PublishDoneMessage{
		get{return m_PublishDoneMessage;}
		set{ m_PublishDoneMessage = value;}
	}
	
	public string PublishErrMessage{
		get{return m_PublishErrMessage;}
		set{ m_PublishErrMessage = value;}
	}
	
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//Call for init SDK
	public void Init()
	{
		
	}
	
	/// <summary>
	/// Always false, whatever iOSFB* methods have been received.
	/// </summary>
	public bool isLogin()
	{
		return false;	
	}
	
	public void Login()
	{
		
	}
	
	public void getUserName()
	{
	}
	
	public void publish(string message, string title, string caption,string description, string picture, string link, string unityPostID)
	{
		
	}
	
	// For iOS
	public void iOSFBCreated()
	{
		Debug.Log("iOS Facebook Created.");
	}
			
	
	public void iOSFBGetName(string username)
	{
		m_UserName = username;
		Debug.Log(m_UserName);
	}
	
	/// <summary>
	/// A failed name lookup is reported through the publish-error flag and message, so anyone
	/// reading isPublishErr sees it the same way as a failed publish.
	/// </summary>
	public void iOSFBGetNameErr(string errcode)
	{
		Debug.LogWarning(errcode);
		
		m_isPublishErr = true;
		m_PublishErrMessage = errcode;
	}
	
	/// <summary>
	/// Sets the done flag without clearing isPublishErr, so both can be true at once until a caller
	/// resets them.
	/// </summary>
	public void iOSFBPublishDone(string message)
	{
		Debug.Log("iOSFBPublishDone");
		m_isPublishDone = true;
		m_PublishDoneMessage = message;
	}

	public void iOSFBPublishErr(string message)
	{
		Debug.LogWarning("iOSFBPublishErr");
		m_isPublishErr = true;
		m_PublishErrMessage = message;
	}
	
	public void iOSMessage(string message)
	{
		Debug.Log(message);
	}
}
