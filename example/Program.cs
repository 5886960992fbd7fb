// The start: does the engine's part and no more. Scenes builds the scenes' objects in code from the
// game's own classes; Main runs frames and plays one round with the clicks, touches and contacts
// sent as the engine sends them, writing after each step what the game's state shows.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The build's scene list, and the first scene loaded.
	/// </summary>
	public static void Start ()
	{
		// The list's order sets each scene's index, which Show turns back into a name through
		// Application.loadedLevel. The build hook is set before the first load, because the
		// objects for each scene come only from Build.
		Host.scenes = new List<string> { "Menu", "Level1", "Level2" };
		Host.build = Build;
		Application.LoadLevel ("Menu");
	}

	/// <summary>
	/// A null parent leaves the object at the root. The default tag "Untagged" matches what the
	/// scene objects here use when no tag matters.
	/// </summary>
	public static GameObject Make (string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject made = new GameObject (name);
		made.tag = tag;
		if (parent) {
			made.transform.parent = parent.transform;
		}
		return made;
	}

	/// <summary>
	/// Main clicks a button by finding it by name, so each button name must be unique among the
	/// live objects.
	/// </summary>
	public static GameObject Button (ButtonTypes type, string name, GameObject parent = null)
	{
		GameObject button = Make (name, "Untagged", parent);
		button.AddComponent<ButtonsEvent> ().type = type;
		return button;
	}

	/// <summary>
	/// Any scene other than "Menu" gets the same level layout, so Level1 and Level2 are built
	/// alike.
	/// </summary>
	private static void Build (string scene)
	{
		if (scene == "Menu") {
			Menu ();
		} else {
			Level ();
		}
	}

	private static void Menu ()
	{
		GameObject global = Make ("Global");
		// Analytics wakes first: a second Global, made by a later load of the menu, removes itself.
		global.AddComponent<Analytics> ();
		global.AddComponent<Global> ();
		global.AddComponent<SaveManager> ();
		AlertMessage alert = global.AddComponent<AlertMessage> ();
		// The Text and HideAlert children are parented before Host.Asset runs. Asset walks the
		// children as it finds them, and any child added later would stay in the scene.
		GameObject alertPrefab = Make ("Alert");
		Make ("Text", "Untagged", alertPrefab).AddComponent<TextMesh> ();
		Button (ButtonTypes.HideAlert, "HideAlert", alertPrefab);
		alert.alertPrefab = Host.Asset (alertPrefab);
		alert.LoadingAlert = Host.Asset (Make ("Loading"));
		GameObject winPrefab = Make ("WinGame");
		// This WinGame, Panel and Text chain is the path Show follows with FindChild to read the
		// win message.
		Make ("Text", "Untagged", Make ("Panel", "Untagged", winPrefab)).AddComponent<Text> ();
		alert.WinGameAlert = Host.Asset (winPrefab);
		global.AddComponent<AdMob> ();
		global.AddComponent<GooglePlay> ();
		SoundManager sound = global.AddComponent<SoundManager> ();
		sound.coinSound = new AudioClip { name = "coin" };
		sound.fireballSound = new AudioClip { name = "fireball" };
		sound.boxSound = new AudioClip { name = "box" };
		sound.bladeSound = new AudioClip { name = "blade" };

		// The button is named "Level1", and Main finds it under that name to start the round.
		Button (ButtonTypes.Start, "Level1");
		GameObject more = Make ("MoreOptions");
		more.AddComponent<MoreOptionsMenu> ();
		// The three option buttons start inactive. MoreOptionsMenu.Toggle flips each child's
		// activeSelf, so the first MoreOption click shows them all.
		Button (ButtonTypes.Leaderboard, "Leaderboard", more).SetActive (false);
		Button (ButtonTypes.Achievement, "Achievement", more).SetActive (false);
		Button (ButtonTypes.OtherGames, "OtherGames", more).SetActive (false);
		Button (ButtonTypes.MoreOption, "MoreOption");
	}

	private static void Level ()
	{
		GameObject player = Make ("Player", "Player");
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<BoxCollider2D> ();
		player.AddComponent<PlayerStats> ();
		player.AddComponent<PlayerMovement> ();
		player.AddComponent<PlayerActions> ();

		// The "MainCamera" tag is what lets Camera.main find this camera. Its z of -10 keeps it in
		// front of the objects at z 0.
		GameObject camera = Make ("Main Camera", "MainCamera");
		camera.transform.position = new Vector3 (0f, 0f, -10f);
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		camera.AddComponent<CameraManager> ();

		GameObject gameOver = Make ("GameOver");
		gameOver.transform.localPosition = new Vector3 (0f, 20f, 1f);
		Make ("LifeText", "Untagged", gameOver).AddComponent<TextMesh> ();
		gameOver.AddComponent<GameOverMenu> ();

		GameObject buttons = Make ("MobileButtons", "MobileButtons");
		// Each button is named by its enum's ToString, such as "MoveRight", which is the name Send
		// looks up.
		foreach (GuiButtonPlayer.Type type in new [] { GuiButtonPlayer.Type.Jump, GuiButtonPlayer.Type.MoveRight, GuiButtonPlayer.Type.MoveLeft }) {
			Make (type.ToString (), "Untagged", buttons).AddComponent<GuiButtonPlayer> ().type = type;
		}

		// The tags Coin, DeathObject and Door let the player's trigger handler tell these
		// colliders apart when Touch passes them in.
		Make ("Coin", "Coin").AddComponent<BoxCollider2D> ();
		Make ("Spikes", "DeathObject").AddComponent<BoxCollider2D> ();
		Make ("Door", "Door").AddComponent<BoxCollider2D> ();

		// Made inactive, so that the trap wakes with its settings, as a scene's objects do.
		GameObject blade = Make ("Blade");
		blade.SetActive (false);
		blade.AddComponent<Rigidbody2D> ();
		TrapManager trap = blade.AddComponent<TrapManager> ();
		trap.type = TrapTypes.Falling;
		trap.enableType = TrapEnableType.Trigger;
		trap.IsBlade = true;
		blade.SetActive (true);
	}
}

public static class Program
{
	public static void Main ()
	{
		Scenes.Start ();
		Frames (2);
		Show ("menu");
		GameObject.Find ("Level1").SendMessage ("OnMouseUp");
		Frames (2);
		Show ("Level1 clicked");

		Send ("MoveRight", "OnMouseDown");
		Send ("Jump", "OnMouseDown");
		// Holding both buttons across five frames gives the player's FixedUpdate steps in which to
		// set its velocity.
		Frames (5);
		// No physics runs here: the body is put where its velocity would have taken it.
		Global.player.transform.position = new Vector3 (2f, 3f, 0f);
		Frames (1);
		Show ("move right and jump");
		Send ("MoveRight", "OnMouseUp");
		Send ("Jump", "OnMouseUp");

		Touch ("Coin");
		Show ("coin taken");
		Send ("Blade", "OnTriggerEnter2D", Global.player.GetComponent<Collider2D> ());
		Show ("blade trap: falling " + !GameObject.Find ("Blade").GetComponent<Rigidbody2D> ().isKinematic);

		Touch ("Spikes");
		Show ("spikes touched, game over");
		// The touch lasts one frame only. Clearing it afterward keeps later frames from seeing a
		// second tap.
		Input.touches.Add (new Touch { phase = TouchPhase.Began });
		Frames (1);
		Input.touches.Clear ();
		Frames (2);
		Show ("screen touched, level reloaded");

		Touch ("Door");
		Frames (1);
		Show ("door reached");
	}

	public static void Frames (int count)
	{
		// Each Host.Frame adds 0.02 s times timeScale to fixedTime. For example, Frames(5) at
		// timeScale 1 advances 0.1 s, while at timeScale 0 it runs only Start, Update and the
		// coroutines.
		for (int i = 0; i < count; i++) {
			Host.Frame ();
		}
	}

	public static void Send (string name, string message, object argument = null)
	{
		// With no argument given, the message carries null, as the mouse messages here need.
		GameObject.Find (name).SendMessage (message, argument);
	}

	/// <summary>
	/// The player's trigger meets the named object's collider.
	/// </summary>
	public static void Touch (string name)
	{
		// The collider passed is the named object's own collider, so the player's handler sees
		// that object's tag.
		Global.player.SendMessage ("OnTriggerEnter2D", GameObject.Find (name).GetComponent<Collider2D> ());
	}

	private static void Show (string step)
	{
		// WinGame exists only after a win, so the alert text is empty until then. The velocity and
		// camera fall back to "-" in the menu.
		GameObject win = GameObject.Find ("WinGame");
		Console.WriteLine ("== {0}: scene {1}, velocity {2}, camera {3}, coins {4}, won {5}, lost {6}, alert \"{7}\", ads {8}",
			step, Host.scenes [Application.loadedLevel],
			Global.player ? Global.playerMovement.rigidbody2D.velocity.ToString () : "-",
			Camera.main ? Camera.main.transform.position.ToString () : "-",
			Global.save.GetCoins (), Global.save.GetTotalWon (), Global.save.GetTotalLost (),
			win ? win.transform.FindChild ("Panel").FindChild ("Text").GetComponent<Text> ().text : "",
			InterstitialAd.shown);
	}
}
