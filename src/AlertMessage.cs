/*
 * Shows pop-up alerts built from prefabs and exposes itself through Global.alert so other code can
 * reach it. ShowMessage creates a text alert and can remember, across sessions, that a named alert
 * was already shown. HideCurrentAlert removes that text alert, ShowLoading spawns a loading
 * prefab, and ShowWinGameAlert pauses the game and shows a randomly picked taunt.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AlertMessage : MonoBehaviour {
	public GameObject alertPrefab;
	public GameObject LoadingAlert;
	public GameObject WinGameAlert;

	private GameObject currentAlert;
	private GameObject currentWinGameAlert;
	private TextMesh textObj;

	void Awake() {
		// single instance
		Global.alert = this;
	}

	/// <summary>
	/// With once set, the key "ALERT_" + name is written only after the alert is created, so each
	/// named message appears a single time per saved preferences.
	/// </summary>
	public void ShowMessage( string name, string text, bool once ) {
		if (once) {
			// shown already
			if (PlayerPrefs.GetInt("ALERT_"+name, 0) == 1) 
				return ;
		}

		currentAlert = Instantiate(alertPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		textObj = currentAlert.transform.FindChild("Text").GetComponent<TextMesh>();
		textObj.text = text;

		if (once) {
			PlayerPrefs.SetInt("ALERT_"+name, 1);
		}
	}

	/// <summary>
	/// Only the most recent ShowMessage alert is tracked; each call overwrites currentAlert, so an
	/// earlier alert is no longer reachable from here.
	/// </summary>
	public void HideCurrentAlert() {
		Destroy(currentAlert);
	}

	public void ShowLoading() {
		if (LoadingAlert == null)
			return ;
		Instantiate(LoadingAlert, Vector3.zero, Quaternion.identity);
	}

	public void ShowWinGameAlert() {
		// The currentWinGameAlert check keeps repeated calls from stacking win screens.
		if (WinGameAlert == null || currentWinGameAlert != null)
			return ;

		// Setting timeScale to 0 freezes time-scaled motion; nothing in this class sets it back.
		Time.timeScale = 0;
		currentWinGameAlert = Instantiate(WinGameAlert, Vector3.zero, Quaternion.identity) as GameObject;
		Text msg = currentWinGameAlert.transform.FindChild("Panel").FindChild("Text").GetComponent<Text>();

		List<string> listMsg = new List<string>();
		listMsg.Add("No! It's impossible!");
		listMsg.Add("WHAT?! Amazing!");
		listMsg.Add("No! I can't believe it!");
		listMsg.Add("How did you do that??");
		listMsg.Add("You are a.... monster!");

		// The integer Random.Range excludes its upper bound, so index falls in 0..4 for the five
		// messages.
		int index = Random.Range(0, listMsg.Count);
		msg.text = listMsg[index];
	}
}
