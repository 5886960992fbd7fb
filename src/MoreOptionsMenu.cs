using UnityEngine;

public class MoreOptionsMenu : MonoBehaviour
{
	void Awake ()
	{
		Global.moreOptionsMenu = this;
	}

	/// <summary>
	/// Shows the option buttons (the child objects) when hidden and hides them when shown.
	/// </summary>
	public void Toggle ()
	{
		foreach (Transform child in transform) {
			child.gameObject.SetActive (!child.gameObject.activeSelf);
		}
	}
}
