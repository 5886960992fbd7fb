/*
 * Moves an object out by a relative offset with iTween, then back to where it started, optionally
 * destroying it instead of returning. StartAnimation builds the tween settings in Init and starts
 * the outward move; iTween's onComplete calls ReverseAnimation, which either destroys the object
 * or tweens back, and that return tween's onComplete calls EndAnimation to hide the object and
 * allow a new run.
 */
using UnityEngine;
using System.Collections;

public class MoveTo : MonoBehaviour {
	public float time;
	public Vector3 position;
	public bool loop;

	private Vector3 startPosition;
	private Hashtable hash;

	private bool isPlaying;
	private bool destroyAtEnd;

	private void Start () {
		// Captured once at Start, so every return trip goes back here even if later runs begin
		// elsewhere.
		startPosition = transform.position;
	}

	private void Init() {
		hash = new Hashtable();
		hash.Add("easetype", "linear");
		hash.Add("time", time);
		// The offset is added to the current position, so position is relative, not a world
		// target.
		hash.Add("position", transform.position + position);
		hash.Add("onComplete", "ReverseAnimation");
		renderer.enabled = true;
	}

	public void StartAnimation(bool destroy=false) {
		// Calls made while a run is in progress are ignored until EndAnimation clears the flag.
		if (isPlaying) {
			return;
		}

		isPlaying = true;
		destroyAtEnd = destroy;
		Init();
		iTween.MoveTo(gameObject, hash);
	}

	public void ReverseAnimation() {
		if (destroyAtEnd) {
			Destroy(gameObject);
			return ;
		}

		if (hash.ContainsKey("position")) {
			hash.Remove("position");
		}
		if (hash.ContainsKey("time")) {
			hash.Remove("time");
		}
		if (hash.ContainsKey("onComplete")) {
			hash.Remove("onComplete");
		}

		hash.Add("position", startPosition);
		// With time 1, the object moves out in 1 second, waits 1 second, then returns over 2
		// seconds.
		hash.Add("time", time * 2);
		hash.Add("delay", time);
		hash.Add("onComplete", "EndAnimation");
		iTween.MoveTo(gameObject, hash);
	}

	private void EndAnimation() {
		isPlaying = false;
		renderer.enabled = false;
	}
}
