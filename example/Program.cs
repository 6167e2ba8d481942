// The start: plays Unity's part for the game's scripts. It sets up each scene in code with the
// objects that the scripts look up, loads MainMenu, then plays the commands typed on standard
// input: click NAME, drag NAME FRAMES, wait SECONDS, show NAME, load SCENE.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The static constructor fills Engine.scenes before Main or any test first calls Do. Each
	/// lambda runs only when SceneManager.LoadScene is given its name, after the old scene's
	/// objects are destroyed. Objects tick in the order they are made here, so the order of these
	/// calls is the order their scripts update in each frame.
	/// </summary>
	static Program ()
	{
		Scene ("MainMenu", () => {
			var menu = new GameObject ("MainMenu", typeof (MainMenu));
			Make ("Title", 0, 8);
			Button ("PlayBtn", -1.2f, -8, menu, "NextLevel");
		});
		Scene ("Moulding", () => {
			var stage = new GameObject ("MouldingHandler", typeof (MouldingHandler));
			Button ("Hammer", 8, 1, stage, "HammerClick").AddComponent<Animator> ().enabled = false;
			Make ("BigStone", 1, -1);
			// The basket's AnimationHandler and PourClip come before the tk2dButton that Button
			// appends. Its Animator is added off, so PourClip counts no time until a script turns
			// the Animator on.
			var basket = Button ("WaterBasket", 8, 1, stage, "WaterClicked", null, typeof (AnimationHandler), typeof (PourClip));
			basket.AddComponent<Animator> ().enabled = false;
			Make ("pani", 2, 0, typeof (ParticleSystem));
			// TableWater starts flat, at scale 0 in x and y; the moulding test expects it at full
			// scale once the pour is over.
			Make ("TableWater", 0, -1, typeof (MeshRenderer)).transform.localScale = new Vector3 (0, 0, 1);
			Make ("CrushedStone", 1, -1, typeof (MeshRenderer));
			Make ("Soil", 0, -1).AddComponent<MeshRenderer> ().enabled = false;
			Make ("HandParent", -7, 0).AddComponent<TreeEffect> ().enabled = false;
			Button ("HandObj1", 0, 0, stage, "PlayHandsAnimation");
			Button ("NextBtn", 8, -2.4f, stage, "NextScene");
		});
		Scene ("PotShape", () => {
			var shape = new GameObject ("PotShapeHandler").AddComponent<PotShapeHandler> ();
			// In this stage the pots are active but at scale 0. The buttons PotBtn_0, PotBtn_1 and
			// PotBtn_2 sit at x = 2i - 2 (-2, 0 and 2), and each sends PotClicked with its own
			// index.
			shape.potsArr = Pots (0, -1.63f, true, 0);
			shape.SelectionRect = Make ("SelectionRect", 0, 2);
			for (int i = 0; i < shape.potsArr.Length; i++) Button ("PotBtn_" + i, 2 * i - 2, 2, shape.gameObject, "PotClicked", i);
			shape.progressBar = Make ("ProgressBar", 0, 3, typeof (Slider));
			shape.progressBar.SetActive (false);
			// TouchObj's collider is switched off, so Do refuses drags on it until a script turns
			// the collider on.
			Make ("TouchObj", 0, -1.63f, typeof (tk2dSprite), typeof (DraggableFillItem)).GetComponent<BoxCollider> ().enabled = false;
			Make ("Soil", 0, -2);
			Button ("NextBtn", 8, -2, shape.gameObject, "NextScene");
		});
		Scene ("PotBaking", () => {
			var baking = new GameObject ("PotBaking").AddComponent<PotBaking> ();
			// Here the pots start inactive and off to the left at full scale; Find skips them
			// until a script activates one.
			baking.potsArr = Pots (-10, -2.5f, false, 1);
			Make ("Blower", -8, -2.3f);
			Button ("BelowFire", 0, -2, baking.gameObject, "BelowFireClick");
			Make ("FireFlame", 0, -1).transform.localScale = Vector3.one * 0.3f;
			// BakedPot starts fully transparent (alpha 0); the baking test watches that alpha
			// rise.
			Make ("BakedPot", 0, -1.3f, typeof (tk2dSprite)).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			Button ("NextBtn", 8, -2.5f, baking.gameObject, "NextScene");
		});
		Scene ("Decoration", () => {
			var decoration = new GameObject ("DecorationHandler").AddComponent<DecorationHandler> ();
			var stage = decoration.gameObject;
			decoration.potsArr = Pots (0, -1, false, 1);
			Button ("PaintBtn", -10, 0, stage, "SelectMainItem", 1);
			Button ("ArtBtn", -10, 0, stage, "SelectMainItem", 2);
			for (int i = 1; i <= 4; i++)
			{
				// Colour and design buttons share the same four spots: 1 at (-10, 1), 2 at (-10,
				// -1), 3 at (10, 1) and 4 at (10, -1).
				Button ("SelectColor_" + i, i < 3 ? -10 : 10, i % 2 == 1 ? 1 : -1, stage, "SelectPotColor", i);
				Button ("SelectArt_" + i, i < 3 ? -10 : 10, i % 2 == 1 ? 1 : -1, stage, "SelectPotDesign", i);
			}
			Make ("PaintBrush", 10, 0, typeof (tk2dSprite));
			Make ("ArtBrush", -10, 0, typeof (tk2dSprite));
			Button ("NextBtn", 8, -2, stage, "NextScene");
		});
		// LevelSelection builds no objects; it only prints the unlock count, which the tests read
		// from the static field.
		Scene ("LevelSelection", () => Console.WriteLine ("TotalUnlockLevel " + SelectionHandler.TotalUnlockLevel));
	}

	public static void Main ()
	{
		Do ("load MainMenu");
		for (string line; (line = Console.ReadLine ()) != null;) Do (line);
	}

	public static void Do (string command)
	{
		// Empty entries are dropped, so "  wait   2" gives ["wait", "2"], and a blank line gives
		// no words and does nothing.
		var word = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		// Find returns only active objects that are not destroyed. With a single-word command,
		// target stays null.
		var target = word.Length > 1 ? GameObject.Find (word[1]) : null;
		// Taps and drags reach only an active object with an enabled collider.
		bool touchable = target != null && target.GetComponent<BoxCollider> () is BoxCollider collider && collider.enabled;
		if ((word[0] == "click" || word[0] == "drag") && !touchable) Console.WriteLine (word[1] + " cannot be touched");
		else if (word[0] == "click") target.GetComponent<tk2dButton> ()?.Tap ();
		else if (word[0] == "drag")
		{
			// A drag of N frames sends OnMouseDown, then N OnMouseDrag messages each followed by
			// one frame, then OnMouseUp. "drag TouchObj 100" therefore lasts 100/64 s of game
			// time.
			target.SendMessage ("OnMouseDown");
			for (int i = int.Parse (word[2]); i > 0; i--)
			{
				target.SendMessage ("OnMouseDrag");
				Engine.Step ();
			}
			target.SendMessage ("OnMouseUp");
		}
		else if (word[0] == "wait") Wait (float.Parse (word[1]));
		else if (word[0] == "show" && target == null) Console.WriteLine (word[1] + " is not in the scene");
		else if (word[0] == "show")
			Console.WriteLine (target.name + " at " + target.transform.position + " scale " + target.transform.localScale + string.Concat (target.GetComponents<Component> ().Select (State)));
		else if (word[0] == "load" && Engine.scenes.ContainsKey (word[1]))
		{
			// Only registered names load; any other scene name falls through to "unknown".
			SceneManager.LoadScene (word[1]);
			// The scene's first frame comes before any tap, as in Unity.
			Engine.Step ();
		}
		else Console.WriteLine ("unknown: " + command);
	}

	public static void Wait (float seconds)
	{
		// Seconds are rounded to whole 1/64 s frames: "wait 1.1" gives 70.4, so 70 frames (1.09375
		// s), and "wait 0.25" gives exactly 16 frames.
		for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0; i--) Engine.Step ();
	}

	/// <summary>
	/// Slider and tk2dSprite are Behaviours too, so their cases must come before the Behaviour
	/// case, or they would print only on or off. A Transform gives just ", Transform".
	/// </summary>
	static string State (Component c) => ", " + c.GetType ().Name + c switch {
		Slider slider => " " + slider.value,
		tk2dSprite sprite => " " + sprite.color,
		ParticleSystem particles => particles.isPlaying ? " playing" : " stopped",
		Behaviour behaviour => behaviour.enabled ? " on" : " off",
		_ => ""
	};

	static void Scene (string name, Action setUp)
	{
		// The "Scene NAME" line is printed before the objects are made, so the output marks each
		// load.
		Engine.scenes[name] = () => {
			Console.WriteLine ("Scene " + name);
			setUp ();
		};
	}

	static GameObject Make (string name, float x, float y, params Type[] components)
	{
		var g = new GameObject (name, components);
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	// The scene's button wiring: a tap sends the message, with the button's number if it has one.
	static GameObject Button (string name, float x, float y, GameObject stage, string message, object number = null, params Type[] components)
	{
		// Appending tk2dButton makes its RequireComponent add an enabled BoxCollider first. A new
		// button therefore passes Do's touch check.
		var g = Make (name, x, y, components.Append (typeof (tk2dButton)).ToArray ());
		var button = g.GetComponent<tk2dButton> ();
		button.target = stage;
		button.message = message;
		button.argument = number;
		return g;
	}

	// The three pots, in the same order in every stage, as their scripts need.
	static GameObject[] Pots (float x, float y, bool active, float scale) => Enumerable.Range (0, 3).Select (i => {
		var pot = Make ("Pot_" + i, x, y, typeof (tk2dSprite));
		pot.SetActive (active);
		pot.transform.localScale = new Vector3 (scale, scale, 1);
		return pot;
	}).ToArray ();

	// The WaterBasket's pour clip: one second after its Animator is enabled it ends with the
	// animation event BasketAnimEnd.
	class PourClip : MonoBehaviour
	{
		/// <summary>
		/// Seconds counted only in frames while the Animator is on.
		/// </summary>
		float played;

		void Update ()
		{
			// Because of the &&, time is added only while the Animator is on. 64 such frames of
			// 1/64 s reach exactly 1, and the event fires on the 64th.
			if (GetComponent<Animator> ().enabled && (played += Time.deltaTime) >= 1)
			{
				// Turning the script off first stops Update, so BasketAnimEnd is sent only once.
				enabled = false;
				gameObject.SendMessage ("BasketAnimEnd");
			}
		}
	}
}
