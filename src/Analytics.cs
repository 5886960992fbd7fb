/*
 * Sends a screen-view hit for a named screen to the Google Analytics collect endpoint as a
 * fire-and-forget HTTP GET. Awake keeps the first instance alive across scene loads and destroys
 * later copies. LogScreen builds the query string from screen size, device identifier and fixed
 * app fields, then a coroutine issues the request.
 */
using UnityEngine;
using System.Collections;

public class Analytics : MonoBehaviour
{
	public static Analytics instance;

	private string propertyID;
	private string bundleID;
	private string appName;
	public string appVersion;	
	private string screenRes;
	private string clientID;

	void Awake ()
	{	    
		if (instance) {
			DestroyImmediate (gameObject);
		} else {
			DontDestroyOnLoad (gameObject);
			instance = this;
		}
	}

	public void LogScreen (string title)
	{
		screenRes = Screen.width + "x" + Screen.height;
		clientID = SystemInfo.deviceUniqueIdentifier;
		propertyID = "UA-00000000-0";
		bundleID = "com.SeltaNex.UnfairPlatforms";
		appName = "Unfair Platforms";
		// Escaped so titles with spaces, such as "Main Menu", stay valid in the query string.
		title = WWW.EscapeURL (title);
		string url = "http://www.google-analytics.com/collect?v=1&ul=en-us&t=appview&sr=" + screenRes + 
			"&an=" + WWW.EscapeURL (appName) + "&a=448166238&tid=" + propertyID + "&aid=" + bundleID + 
			"&cid=" + WWW.EscapeURL (clientID) + "&_u=.sB&av=" + appVersion + "&_v=ma1b3&cd=" + title + "&qt=2500&z=185";

		StartCoroutine (SendData (url));
	}

	private IEnumerator SendData (string url)
	{
		WWW request = new WWW (url);
		// The response is awaited but never inspected, so a failed send goes unnoticed.
		yield return request;
	}
}
