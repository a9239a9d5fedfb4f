// Stand-in for the Android Facebook plugin com.fbplugin.AndroidFacebook: there is no sign-in
// service; login succeeds at once, and the plugin reports back as the real one does, through
// UnitySendMessage to the GameObject named FacebookAndroidObj.
using System;
using UnityEngine;

namespace com.fbplugin
{
	public class AndroidFacebook
	{
		// the user who logs in
		public static string userName = Environment.UserName;
		const string m_Receiver = "FacebookAndroidObj";
		static AndroidFacebook m_Inst = new AndroidFacebook();
		bool m_Login;

		public static AndroidFacebook instance()
		{
			return m_Inst;
		}

		// a new session, not logged in
		public void Init()
		{
			m_Login = false;
			UnitySendMessage("AndroidFBCreated", null);
		}

		public bool isLogin()
		{
			return m_Login;
		}

		public void loginFacebook()
		{
			m_Login = true;
		}

		public void getUserInfo()
		{
			if (m_Login)
				UnitySendMessage("AndroidFBGetName", userName);
		}

		public void publishFeed(string message, string title, string caption, string description, string picture, string link, string unityPostID)
		{
			if (m_Login)
				UnitySendMessage("AndroidFBPublishDone", unityPostID);
			else
				UnitySendMessage("AndroidFBPublishError", "not logged in");
		}

		static void UnitySendMessage(string methodName, string message)
		{
			GameObject obj = GameObject.Find(m_Receiver);
			if (obj != null)
				obj.SendMessage(methodName, message);
		}
	}
}
