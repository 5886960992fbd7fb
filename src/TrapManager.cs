/*
 * Makes a 2D object act as a trap that fires on collision or when the player enters its trigger,
 * depending on enableType. Awake calls Init to put the trap in its waiting state, and StartTrap
 * dispatches on type to drop, reveal or launch either this object or ObjectToAction. Touching a
 * DeathLimit trigger destroys the acted object.
 */
using UnityEngine;

public class TrapManager : MonoBehaviour {
	public TrapTypes type;
	public TrapEnableType enableType;
	public Transform ObjectToAction;
	public bool DisableObject = true;
	public bool DestroyObject;
	public bool IsBlade;

	private void Awake() {
		if (rigidbody2D != null) {
			// Locks rotation so physics never tips the trap over.
			rigidbody2D.fixedAngle = true;
		}
		Init ();
	}

	private void OnCollisionEnter2D(Collision2D obj) {
		// Any colliding object fires the trap, not only the player.
		if (enableType != TrapEnableType.Collision) return;
		StartTrap ();
	}

	private void OnTriggerEnter2D(Collider2D obj) {
		// Runs before the enableType check, so DeathLimit cleanup applies to every trap, including
		// collision traps.
		if (obj.transform.tag == "DeathLimit") {
			if (ObjectToAction == null) {
				Destroy (gameObject);
			} else {
				Destroy( ObjectToAction.gameObject );
			}
		}

		if (enableType != TrapEnableType.Trigger) return;
		if (obj.transform.tag == "Player") {
			StartTrap();
		}
	}

	private void Init() {
		// A disabled target stays hidden until the trap fires and reactivates it.
		if (ObjectToAction != null && DisableObject) {
			ObjectToAction.gameObject.SetActive(false);
		}

		switch(type) {
		case TrapTypes.Falling :
			if (rigidbody2D != null) {
				// Kinematic keeps a falling trap frozen in place until StartFalling hands it back
				// to physics.
				rigidbody2D.isKinematic = true;
			}
			break;
	
		case TrapTypes.InvisibleBox:
			if (renderer != null) {
				renderer.enabled = false;
			}
			break;
		}
	}

	public void StartTrap() {
		switch(type) {
		case TrapTypes.Falling :
			StartFalling();
			break;

		case TrapTypes.InvisibleBox :
			StartInvisibleBox();
			break;
		case TrapTypes.MoveTo :
			StartMoveTo();
			break;
		}
	}

	private void StartFalling() {
		// The target's rigidbody is used when it has one; otherwise this object's own rigidbody is
		// released.
		if (ObjectToAction != null && ObjectToAction.rigidbody2D != null) {
			ObjectToAction.rigidbody2D.isKinematic = false;
		} else {
			rigidbody2D.isKinematic = false;
		}
	
		if (IsBlade) {
			Global.sound.PlayBlade();
		}
	}

	private void StartInvisibleBox() {
		if (ObjectToAction != null) {
			ObjectToAction.gameObject.SetActive(true);
		} else {
			renderer.enabled = true;
		}

		Global.sound.PlayBox();
	}

	private void StartMoveTo() {
		if (ObjectToAction != null) {
			// The match is case-insensitive, and a fireball sound takes precedence over the blade
			// sound.
			if (ObjectToAction.name.Equals("FireBall", System.StringComparison.OrdinalIgnoreCase)) {
				Global.sound.PlayFireball();
			}
			else if (IsBlade) {
				Global.sound.PlayBlade();
			}

			// The target is activated before the animation starts; a repeated trigger while it
			// moves is ignored by MoveTo's isPlaying guard.
			ObjectToAction.gameObject.SetActive(true);
			MoveTo moveTo = ObjectToAction.GetComponent<MoveTo>();
			// DestroyObject makes the target vanish after its outward move instead of returning.
			moveTo.StartAnimation( DestroyObject );
		}
	}
}
