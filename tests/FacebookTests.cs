using System;
using System.Reflection;
using com.fbplugin;
using UnityEngine;
using Xunit;

public class FacebookTests : IDisposable
{
	RuntimePlatform m_Platform = Application.platform;

	public FacebookTests()
	{
		// the plugin object of an earlier test stays in the static field
		typeof(FacebookAndroidObj).GetField("_pluginObj", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public void Dispose()
	{
		Application.platform = m_Platform;
	}

	static FacebookInterface NewFacebook(RuntimePlatform platform)
	{
		Application.platform = platform;
		FacebookInterface fb = new GameObject("FacebookAndroidObj").AddComponent<FacebookAndroidObj>();
		fb.Init();
		return fb;
	}

	static void Publish(FacebookInterface fb)
	{
		fb.publish("Score 1200", "title", "caption", "description", "picture", "link", "post1");
	}

	[Fact]
	public void AndroidLoginGivesTheUserNameAndPublishIsDone()
	{
		AndroidFacebook.userName = "Alice";
		FacebookInterface fb = NewFacebook(RuntimePlatform.Android);
		// A freshly initialised session is not logged in.
		Assert.False(fb.isLogin());
		fb.Login();
		Assert.True(fb.isLogin());
		fb.getUserName();
		Assert.Equal("Alice", fb.UserName);
		Publish(fb);
		Assert.True(fb.isPublishDone);
		Assert.Equal("post1", fb.PublishDoneMessage);
		Assert.False(fb.isPublishErr);
	}

	[Fact]
	public void AndroidPublishWithoutLoginIsAnError()
	{
		FacebookInterface fb = NewFacebook(RuntimePlatform.Android);
		// Without a login, getUserName brings no reply, so UserName stays null. Publish reports
		// the error "not logged in" instead of done.
		fb.getUserName();
		Publish(fb);
		Assert.Null(fb.UserName);
		Assert.True(fb.isPublishErr);
		Assert.Equal("not logged in", fb.PublishErrMessage);
		Assert.False(fb.isPublishDone);
	}

	[Fact]
	public void OnAnotherPlatformEveryCallIsANoOpAndLoginWarns()
	{
		FacebookInterface fb = NewFacebook(RuntimePlatform.LinuxPlayer);
		string log = Log.Capture(() =>
		{
			fb.Login();
			fb.getUserName();
			Publish(fb);
		});
		// On Linux, Login only logs the warning. The other calls change nothing, and no flag or
		// name is set.
		Assert.Contains("Warning: FacebookLogin error!", log);
		Assert.False(fb.isLogin() || fb.isPublishDone || fb.isPublishErr);
		Assert.Null(fb.UserName);
	}

	[Fact]
	public void IOSRequestsDoNothingAndNativeMessagesSetTheState()
	{
		GameObject obj = new GameObject("FacebookiOSObj");
		FacebookInterface fb = obj.AddComponent<FacebookiOSObj>();
		fb.Init();
		fb.Login();
		Publish(fb);
		// On iOS the requests themselves set nothing. State changes only when a native message
		// arrives.
		Assert.False(fb.isLogin() || fb.isPublishDone || fb.isPublishErr);

		obj.SendMessage("iOSFBGetName", "Bob");
		obj.SendMessage("iOSFBPublishDone", "post2");
		Assert.Equal("Bob", fb.UserName);
		Assert.True(fb.isPublishDone);
		Assert.Equal("post2", fb.PublishDoneMessage);
		// A name error is reported through the publish-error flag and message.
		obj.SendMessage("iOSFBGetNameErr", "no session");
		Assert.True(fb.isPublishErr);
		Assert.Equal("no session", fb.PublishErrMessage);
	}
}
