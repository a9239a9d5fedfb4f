/*
 * Contract for Facebook login, user-name lookup and posting. getUserName and publish return
 * nothing, so their results arrive through UserName and the publish flags and messages.
 */
using UnityEngine;

public interface FacebookInterface
{			
	void Init();
	bool isLogin();
	void Login();
	void getUserName();	
	void publish(string message, string title, string caption, string description, string picture, string link, string unityPostID);
	
	bool isPublishDone {get;set;}
	bool isPublishErr {get;set;}
	
	string UserName {get;set;}
	string PublishDoneMessage {get;set;}
	string PublishErrMessage {get;set;}
}
