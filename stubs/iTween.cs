// Small working replacement for iTween's MoveTo(GameObject, Hashtable), the one call that src/
// makes: after "delay" it moves the object in a straight line from where it is to "position" over
// "time" seconds of game time, frame by frame, then sends "onComplete" to it. Every ease is linear.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.StartCoroutine (tween.Move (args));
	}

	private IEnumerator Move (Hashtable args)
	{
		float start = Time.fixedTime + (args.ContainsKey ("delay") ? (float)args ["delay"] : 0f);
		float time = (float)args ["time"];
		Vector3 to = (Vector3)args ["position"];
		while (Time.fixedTime < start) {
			yield return null;
		}
		Vector3 from = transform.position;
		while (Time.fixedTime < start + time) {
			transform.position = Vector3.Lerp (from, to, (Time.fixedTime - start) / time);
			yield return null;
		}
		transform.position = to;
		Destroy (this);
		if (args.ContainsKey ("onComplete")) {
			gameObject.SendMessage ((string)args ["onComplete"]);
		}
	}
}
