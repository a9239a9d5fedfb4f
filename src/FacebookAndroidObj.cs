/*
 * Bridges a Java Facebook plugin to the game. Init, on Android only, fetches the plugin singleton
 * into the static _pluginObj and initialises it. Login, user-info and feed-publish requests are
 * then forwarded to it, and skipped when it is null. The public AndroidFB* methods take the
 * results: they store the user name or set the publish-done or publish-error flags and messages
 * that callers read through the properties.
 */
using UnityEngine;

public class FacebookAndroidObj : MonoBehaviour, FacebookInterface {
	
	//platform object reference
	private static AndroidJavaObject _pluginObj;
	private static FacebookAndroidObj m_Inst=null;
	
	private string m_UserName;
		
	//Is the facebook publish Done?
	private bool m_isPublishDone = false;
	
	// Return Err?
	private bool m_isPublishErr = false;
	
	// Publish Done Message
	private string m_PublishDoneMessage;
	
	// Publish Err Message
	private string m_PublishErrMessage;
	
    /// <summary>
    /// Records itself as Inst in the constructor, so the last instance constructed replaces any
    /// earlier one.
    /// </summary>
    private FacebookAndroidObj()
	{
		Debug.Log("FacebookAndroidObj Created!");
		
		m_Inst = this;
	}
	
	public static FacebookAndroidObj Inst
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
	// Use this for initialization
	void Start () 
	{	
		
	}
	
	//Call for init SDK
	public void Init()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
            Debug.Log("FacebookAndroidObj.Init11");
            using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.fbplugin.AndroidFacebook"))
            {
                // The class handle is disposed after this call, and only the returned instance is
                // kept in the static field.
                _pluginObj = pluginClass.CallStatic<AndroidJavaObject>("instance");
            }
            Debug.Log("FacebookAndroidObj.Init2");
            if (_pluginObj != null)
            {
                _pluginObj.Call("Init");
            }
        }
	}
	
	public bool isLogin()
	{
		if( _pluginObj != null )
		{
			// Returns false whenever Init has not produced a plugin.
			return _pluginObj.Call<bool>("isLogin");
		}
		return false;
		
	}
	
	/// <summary>
	/// Returns nothing: it only asks the plugin, and the name is stored when AndroidFBGetName is
	/// invoked.
	/// </summary>
	public void getUserName()
	{
		if( _pluginObj != null )
		{
			_pluginObj.Call("getUserInfo");
		}
	}
	
	public void Login()
	{
		if( _pluginObj != null )
		{
			_pluginObj.Call("loginFacebook");
		}
		else
		{
			Debug.LogWarning("FacebookLogin error!");	
		}
	}
	
	public void publish(string message, string title, string caption,string description, string picture, string link, string unityPostID)
	{
		if( _pluginObj != null )
		{
			_pluginObj.Call("publishFeed",message,title,caption,description,picture,link,unityPostID);
		}
	}

	public void AndroidFBCreated()
	{
		Debug.Log("Facebook plugin Created.");
	}
	
	public void AndroidFBGetName(string userName)
	{
		Debug.Log("FB User name: " + userName);
		m_UserName = userName;
	}
	
	/// <summary>
	/// The flags are set here and never cleared by this class; they stay true until a caller uses
	/// the setters.
	/// </summary>
	public void AndroidFBPublishDone(string message)
	{
		m_isPublishDone = true;
		m_PublishDoneMessage = message;
		Debug.Log("Facebook publish done.");

	}
	
	public void AndroidFBPublishError(string message)
	{
		m_isPublishErr = true;
		m_PublishErrMessage = message;
		Debug.LogWarning("Facebook publish error.\n" + message);
	}
	// like "update highscore for user ..."
	public void AndroidMessage(string message)
	{
		Debug.Log("Android message: " + message);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
