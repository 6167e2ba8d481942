/*
 * Drives the game through Program.Do with the same commands that standard input takes, then checks
 * positions, scales, component states and static fields at set points of each stage. Scene
 * objects, Time.time and SelectionHandler.TotalUnlockLevel are static and survive from one test to
 * the next, so every test begins with a load command. Waits round to 1/64 s frames, so a tween's
 * end position can be compared exactly once its time has passed. The pot chosen in PotShape is the
 * one later stages show, so those tests choose a pot first.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	static void Play (params string[] commands)
	{
		foreach (var command in commands) Program.Do (command);
	}

	/// <summary>
	/// Throws if the object is inactive or gone, because Find then returns null.
	/// </summary>
	static Vector3 At (string name) => GameObject.Find (name).transform.position;

	// unlocked: how far the player had got before this stage.
	static void AssertNextSceneUnlocks (int level, int unlocked = 1)
	{
		// The count is set first because earlier tests leave their own value in the static field.
		SelectionHandler.TotalUnlockLevel = unlocked;
		Play ("click NextBtn");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Assert.Equal (level, SelectionHandler.TotalUnlockLevel);
	}

	[Fact]
	public void MainMenuBringsInTitleAndBobbingPlayBtnThatLoadsLevelSelection ()
	{
		Play ("load MainMenu", "wait 3.5");
		Assert.Equal (new Vector3 (0, 1, 0), At ("Title"));
		// The set-up adds no DownArrowEffect, so a script must add it while the menu runs.
		Assert.NotNull (GameObject.Find ("PlayBtn").GetComponent<DownArrowEffect> ());
		float y = At ("PlayBtn").y;
		Play ("wait 0.25");
		// PlayBtn starts at y -8; after coming up it keeps moving, staying between -1.2 and -1.
		Assert.NotEqual (y, At ("PlayBtn").y);
		Assert.InRange (At ("PlayBtn").y, -1.2f, -1f);
		Play ("click PlayBtn");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MouldingPlaysThrough ()
	{
		Play ("load Moulding", "wait 1");
		Assert.Equal (new Vector3 (1, 1, 0), At ("Hammer"));
		// Each strike, given 1.1 s, takes 0.25 off BigStone's y scale: 1, 0.75, 0.5, 0.25, then 0.
		for (int i = 0; i < 4; i++) Play ("click Hammer", "wait 1.1");
		Assert.Equal (0, GameObject.Find ("BigStone").transform.localScale.y);
		Play ("wait 1");
		// The Hammer came in from its set-up x of 8 to x 1 and has now gone back.
		Assert.Equal (new Vector3 (8, 1, 0), At ("Hammer"));
		Assert.Equal (new Vector3 (2, 1, 0), At ("WaterBasket"));
		Play ("click WaterBasket", "wait 1.5");
		Assert.True (GameObject.Find ("pani").GetComponent<ParticleSystem> ().isPlaying);
		Play ("wait 5");
		Assert.Equal (Vector3.one, GameObject.Find ("TableWater").transform.localScale);
		Assert.False (GameObject.Find ("pani").GetComponent<ParticleSystem> ().isPlaying);
		Play ("wait 2");
		Assert.Equal (new Vector3 (8, 1, 0), At ("WaterBasket"));
		Assert.Equal (Vector3.zero, At ("HandParent"));
		Play ("click HandObj1", "wait 1");
		// TreeEffect sways HandParent by up to 0.1 in x about its resting spot, so the position is
		// no longer exactly zero.
		Assert.NotEqual (Vector3.zero, At ("HandParent"));
		Play ("wait 4.1");
		Assert.False (GameObject.Find ("HandParent").GetComponent<TreeEffect> ().enabled);
		Assert.True (GameObject.Find ("Soil").GetComponent<MeshRenderer> ().enabled);
		Assert.False (GameObject.Find ("TableWater").GetComponent<MeshRenderer> ().enabled);
		Play ("wait 4");
		Assert.Equal (new Vector3 (-7, 0, 0), At ("HandParent"));
		// NextBtn has moved in from its set-up x of 8 to x 4.
		Assert.Equal (new Vector3 (4, -2.4f, 0), At ("NextBtn"));
		AssertNextSceneUnlocks (2);
	}

	[Fact]
	public void HammerTapDuringAStrikeIsIgnored ()
	{
		Play ("load Moulding", "wait 1", "click Hammer", "wait 0.5", "click Hammer", "wait 1");
		// One strike gives 0.75, so the tap made 0.5 s into the first strike removed nothing.
		Assert.Equal (0.75f, GameObject.Find ("BigStone").transform.localScale.y);
	}

	[Fact]
	public void ReplayingAStageKeepsLaterStagesUnlocked ()
	{
		foreach (var stage in new[] { "Moulding", "PotShape", "PotBaking" })
		{
			Play ("load " + stage);
			// A stage that is replayed with 5 already unlocked leaves the count at 5 rather than
			// lowering it.
			AssertNextSceneUnlocks (5, 5);
		}
	}

	[Fact]
	public void PotShapePlaysThrough ()
	{
		Play ("load PotShape", "click PotBtn_1");
		Assert.Null (GameObject.Find ("SelectionRect"));
		// Each drag frame adds 0.005 to the pot's scale and takes 0.001 off the Soil: after 100
		// frames, 0.5 and 0.9. The precision argument counts decimal places.
		Play ("drag TouchObj 100");
		Assert.Equal (0.5f, GameObject.Find ("Pot_1").transform.localScale.x, 3);
		Assert.Equal (0.9f, GameObject.Find ("Soil").transform.localScale.x, 3);
		// By frame 200 the pot is full, at 1, with the Soil at 0.8. The extra frames change
		// neither, and DraggableFillItem is gone.
		Play ("drag TouchObj 150", "drag TouchObj 500");
		Assert.Equal (1, GameObject.Find ("ProgressBar").GetComponent<UnityEngine.UI.Slider> ().value);
		Assert.Equal (Vector3.one, GameObject.Find ("Pot_1").transform.localScale);
		Assert.Null (GameObject.Find ("TouchObj").GetComponent<DraggableFillItem> ());
		Assert.Equal (0.8f, GameObject.Find ("Soil").transform.localScale.x, 2);
		Play ("wait 3");
		Assert.Equal (new Vector3 (3.5f, -2, 0), At ("NextBtn"));
		AssertNextSceneUnlocks (3);
	}

	[Fact]
	public void TouchObjIgnoresDragsUntilAPotIsChosen ()
	{
		Play ("load PotShape", "drag TouchObj 20", "click PotBtn_0");
		Assert.Equal (0, GameObject.Find ("ProgressBar").GetComponent<UnityEngine.UI.Slider> ().value);
		// The early drag hit a switched-off collider, so it was refused and left no progress.
		Assert.Equal (0, GameObject.Find ("Pot_0").transform.localScale.x);
	}

	[Fact]
	public void PotShapePlaysAgainAfterAReload ()
	{
		Play ("load PotShape", "click PotBtn_0", "drag TouchObj 10", "load PotShape", "click PotBtn_2", "drag TouchObj 10");
		// Ten drags give 0.05, the same as a first play, so nothing from the earlier run carries
		// over the reload.
		Assert.Equal (0.05f, GameObject.Find ("Pot_2").transform.localScale.x, 3);
	}

	[Fact]
	public void BakingPlaysThrough ()
	{
		Play ("load PotShape", "click PotBtn_1", "load PotBaking", "wait 2.1", "drag Pot_1 3");
		Assert.Equal (new Vector3 (0, -1.3f, 0), At ("Pot_1"));
		// The pot came from (-10, -2.5) at scale 1. Once it has arrived, a three-frame drag puts
		// it over the fire at half scale.
		Assert.Equal (Vector3.one * 0.5f, GameObject.Find ("Pot_1").transform.localScale);
		Play ("wait 3");
		Assert.Equal (new Vector3 (-2.48f, -2.3f, 0), At ("Blower"));
		Play ("click BelowFire", "wait 4.1");
		Assert.Equal (0.5f, GameObject.Find ("BakedPot").GetComponent<tk2dSprite> ().color.a);
		Play ("wait 4");
		Assert.Equal (1, GameObject.Find ("BakedPot").GetComponent<tk2dSprite> ().color.a);
		Play ("wait 2");
		Assert.Equal (new Vector3 (-8, -2.3f, 0), At ("Blower"));
		Assert.Equal (new Vector3 (3.5f, -2.5f, 0), At ("NextBtn"));
		AssertNextSceneUnlocks (4);
	}

	[Fact]
	public void PotCannotBeDraggedBeforeItArrives ()
	{
		// At 1.5 s the pot is still on its way, so the drag does nothing and the pot stays where
		// it stopped.
		Play ("load PotShape", "click PotBtn_2", "load PotBaking", "wait 1.5", "drag Pot_2 3", "wait 4");
		Assert.Equal (new Vector3 (-3.3f, -2.5f, 0), At ("Pot_2"));
	}

	[Fact]
	public void FlameFollowsTheTapCount ()
	{
		Play ("load PotBaking");
		// Each tap grows the flame by 0.1 from its set-up 0.3; the fifth tap stays at 0.7.
		foreach (var scale in new[] { 0.4f, 0.5f, 0.6f, 0.7f, 0.7f })
		{
			Play ("click BelowFire");
			Assert.Equal (Vector3.one * scale, GameObject.Find ("FireFlame").transform.localScale);
		}
	}

	[Fact]
	public void DecorationPlaysThrough ()
	{
		Play ("load PotShape", "click PotBtn_2", "load Decoration");
		Assert.NotNull (GameObject.Find ("Pot_2"));
		Play ("wait 2");
		Assert.Equal (new Vector3 (-4, 0, 0), At ("PaintBtn"));
		Play ("click PaintBtn", "wait 1");
		// Colours 1 and 2 come in from x -10 to -4, and colours 3 and 4 from x 10 to 4.
		Assert.Equal (-4, At ("SelectColor_2").x);
		Assert.Equal (4, At ("SelectColor_3").x);
		Play ("click SelectColor_3", "wait 1.1", "drag PaintBrush 3");
		Assert.Equal (3, DecorationHandler.selectedColr);
		Play ("wait 2");
		Assert.Equal (new Vector3 (10, 0, 0), At ("PaintBrush"));
		Assert.Equal (new Vector3 (-4, 0, 0), At ("ArtBtn"));
		Play ("click ArtBtn", "wait 1.1", "click SelectArt_2", "wait 2.1", "drag ArtBrush 3", "wait 4");
		Assert.Equal (2, DecorationHandler.selectedArt);
		Assert.Equal (new Vector3 (-10, 0, 0), At ("ArtBrush"));
		Assert.Equal (new Vector3 (3.5f, -2, 0), At ("NextBtn"));
		AssertNextSceneUnlocks (5);
	}

	[Fact]
	public void ReleasedBrushIsBackWhereItRestedAndTakesNoMoreDrags ()
	{
		Play ("load Decoration", "wait 2.1", "click PaintBtn", "wait 1.1", "click SelectColor_1", "wait 1.1", "drag PaintBrush 3");
		Assert.Equal (new Vector3 (3.5f, 0, 0), At ("PaintBrush"));
		Play ("wait 2", "click ArtBtn", "wait 2", "drag PaintBrush 3", "wait 2");
		// Once ArtBtn is chosen, PaintBrush's collider is gone, so Do refuses the later drag and
		// the brush stays at its set-up spot.
		Assert.Null (GameObject.Find ("PaintBrush").GetComponent<BoxCollider> ());
		Assert.Equal (new Vector3 (10, 0, 0), At ("PaintBrush"));
		Assert.Equal (new Vector3 (-10, 0, 0), At ("ArtBtn"));
	}
}
