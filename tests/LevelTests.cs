/*
 * Each test opens a level through typed commands and then checks which objects are shown, where
 * they sit and what was saved. Game.Level first unlocks the level, opens it from the menu and
 * closes its story and start screen. Every Level or Play call starts over from empty preferences,
 * so the commands that Commands.Run sends afterwards act on that same fresh level. Shown reads
 * activeSelf, so a child can count as shown even while its parent is hidden.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
	[Fact]
	public void LevelStartShowsItsStoryAndPausesUntilClosed()
	{
		// Play is used instead of Level so the run stops at the story board, before closeObjective
		// and GameStart start are sent.
		string output = Play("set Preferences LevelUnlock 3", "MainMenu Play", "click Level3");
		Assert.True(Shown("Level3") && Shown("Story3") && Shown("LevelCamera3") && Shown("SnowPile"));
		// The truck is hidden on this level, yet its transform still holds a position that can be
		// checked.
		Assert.False(Shown("truck"));
		Assert.Equal("(590, 223, -280)", Find("truck").transform.position.ToString());
		// A timeScale of 0 means the story pauses the game; closing it must bring the scale back
		// to 1, and reopening it with showStory must pause again.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("analytics: Start Level 3 Start", output);
		Commands.Run("LevelManager closeObjective");
		Assert.False(Shown("Story3") || Shown("LevelCamera3"));
		Assert.Equal(1, Time.timeScale);
		Commands.Run("LevelManager showStory");
		Assert.True(Shown("Story3") && Shown("LevelCamera3"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void StartScreenPausesUntilStart()
	{
		// No LevelUnlock is set, and level 1 still opens, because Reset leaves LevelUnlock at its
		// default of 1.
		Play("MainMenu Play", "click Level1", "LevelManager closeObjective");
		Assert.True(Shown("StartScreen"));
		Commands.Run("GameStart start");
		Assert.False(Shown("StartScreen"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TutorialAdvancesOnePanelATapThenShowsP2()
	{
		// Each panel tap is followed by a wait, so that the next instruction has time to appear
		// before the next tap; after four taps Inst5 is up and p2 is not.
		Level(1, "Tutorial MainPanel", "wait 1", "Tutorial RacePanel", "wait 5", "Tutorial LeftPanel", "wait 5",
			"Tutorial RightPanel", "wait 5");
		Assert.True(Shown("Inst5") && !Shown("p2"));
		Commands.Run("Tutorial BackPanel");
		Commands.Run("wait 3");
		Assert.True(Shown("p2") && !Shown("Inst5") && !Shown("Inst6"));
	}

	[Fact]
	public void TutorialIgnoresATapOutOfStepOrTwice()
	{
		// RacePanel comes before its step, and Inst1 is still the one expected to show.
		Level(1, "Tutorial RacePanel");
		Assert.True(Shown("Inst1"));
		Commands.Run("Tutorial MainPanel");
		// Two MainPanel taps in a row must move the tutorial on by only one panel, so Inst2 shows
		// and Inst3 does not.
		Commands.Run("Tutorial MainPanel");
		Commands.Run("wait 2");
		Assert.True(Shown("Inst2") && !Shown("Inst3"));
	}

	[Fact]
	public void DrivingAndWalkingAgain()
	{
		// Entering the plow's trigger and pressing the select button puts the player in the plow:
		// Machine becomes 1, the car controller is enabled, and the camera and the minimap both
		// follow the plow.
		Level(1, "Character OnTriggerEnter plow", "Character selectbutton");
		Assert.Equal(1, Preferences.Instance.Machine);
		Assert.True(Find("plow").GetComponent<RCCCarControllerV2>().enabled);
		Assert.True(Shown("MainCamera") && Shown("Controls") && !Shown("Character") && !Shown("PlowArrow"));
		Assert.Same(Find("plow").transform, Find("MainCamera").GetComponent<VehicleCamera>().target);
		Assert.Same(Find("plow"), Find("MiniMap").GetComponent<bl_MiniMap>().m_Target);
		Assert.True(Find("Target1").GetComponent<bl_MiniMapItem>().enabled);
		// Getting out again reverses this, and the character is placed at the position of the
		// plow's child named point.
		Commands.Run("Character selectbutton2");
		Assert.True(Shown("Character") && Shown("DriveButton") && !Shown("MainCamera"));
		Assert.False(Find("plow").GetComponent<RCCCarControllerV2>().enabled);
		Assert.Equal(Find("plow/point").transform.position.ToString(), Find("Character").transform.position.ToString());
	}

	[Theory]
	[InlineData(1, "plow", "PlowArrow")]
	[InlineData(2, "truck", "TruckArrow")]
	[InlineData(3, "exc", "ExcArrow")]
	[InlineData(4, "plow", "PlowArrow")]
	[InlineData(5, "truck", "TruckArrow")]
	[InlineData(6, "exc", "ExcArrow")]
	[InlineData(7, "exc", "ExcArrow")]
	[InlineData(8, "plow", "PlowArrow")]
	[InlineData(9, "exc", "ExcArrow")]
	public void ArrowAndDriveButtonAreTheLevelsMachine(int level, string machine, string arrow)
	{
		Level(level);
		foreach (string other in new[] { "plow", "exc", "truck" })
		{
			// The character leaves each machine again before trying the next one, so the
			// DriveButton check for one machine is not affected by the one before it.
			Commands.Run("Character OnTriggerEnter " + other);
			Assert.Equal(other == machine, Shown("DriveButton"));
			Commands.Run("Character OnTriggerExit " + other);
		}
		// Where keeps the fixed order of the list, so this only passes when exactly one arrow is
		// shown and it is the level's own.
		Assert.Equal(new[] { arrow }, new[] { "PlowArrow", "ExcArrow", "TruckArrow" }.Where(Shown));
	}

	[Theory]
	[InlineData(1, "plow", "exc", null)]
	[InlineData(2, "truck", "plow", "ParkingMarker")]
	[InlineData(3, "exc", "plow", "ParkingMarker")]
	[InlineData(4, "plow", "truck", null)]
	[InlineData(5, "truck", "exc", "ParkingMarker")]
	[InlineData(6, "exc", "plow", "ParkingMarker")]
	public void WorkAreaWantsTheLevelsMachine(int level, string right, string wrong, string marker)
	{
		// The character first meets the wrong machine, and then that machine enters the work area,
		// which must raise the Warning.
		Level(level, "Character OnTriggerEnter " + wrong, "WorkArea OnTriggerEnter " + wrong);
		Assert.True(Shown("Warning"));
		Commands.Run("WorkArea OnTriggerExit " + wrong);
		Assert.False(Shown("Warning"));
		Commands.Run("Character OnTriggerEnter " + right);
		Commands.Run("WorkArea OnTriggerEnter " + right);
		Assert.False(Shown("Warning"));
		// On levels 1 and 4 the right machine makes the Snow rigidbody stop being kinematic. On
		// the other levels it shows the ParkingMarker instead.
		if (marker == null)
			Assert.False(Find("Snow").GetComponent<Rigidbody>().isKinematic);
		else
			Assert.True(Shown(marker));
	}

	[Fact]
	public void ExcavatorParksOnTheMarkerWithArmControls()
	{
		// Parking on P3 snaps the excavator to P3's position with a heading of 90. It also freezes
		// all three position axes and swaps the driving controls for ExcControl.
		Level(3, "Character OnTriggerEnter exc", "Character selectbutton", "exc OnTriggerEnter P3");
		Transform exc = Find("exc").transform;
		Assert.Equal(Find("P3").transform.position.ToString(), exc.position.ToString());
		Assert.Equal(90, exc.eulerAngles.y);
		Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ, exc.GetComponent<Rigidbody>().constraints);
		Assert.True(Shown("ExcControl") && !Shown("Controls") && !Shown("WalkButton"));
		// P3 loses its collider, so it cannot trigger twice, but on level 3 it keeps its minimap
		// item.
		Assert.Null(Find("P3").GetComponent<Collider>());
		Assert.NotNull(Find("P3").GetComponent<bl_MiniMapItem>());
		// P7 makes the arm solid again by setting isTrigger to false, and turns the excavator back
		// to a heading of 0.
		Commands.Run("exc OnTriggerEnter P7");
		Assert.False(Find("Arm").GetComponent<MeshCollider>().isTrigger);
		Assert.Equal(0, exc.eulerAngles.y);
	}

	[Fact]
	public void Level9RemovesTheP3MinimapItem()
	{
		// The same P3 trigger on level 9 removes the minimap item that level 3 keeps.
		Level(9, "exc OnTriggerEnter P3");
		Assert.Null(Find("P3").GetComponent<bl_MiniMapItem>());
	}

	[Fact]
	public void TruckParksWithTruckControlsAndP21Completes()
	{
		// The truck triggers Parking without being driven, and this alone must freeze it and show
		// TruckControl.
		Level(2, "truck OnTriggerEnter Parking");
		Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ, Find("truck").GetComponent<Rigidbody>().constraints);
		Assert.True(Shown("TruckControl") && !Shown("Controls"));
		Commands.Run("truck OnTriggerEnter P21");
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void OnLevel4TheTippedTrailerSwapsTheSnowOnceTheDoorIsDown()
	{
		// On level 4, door slider 1 held for two seconds lowers the door, which sets DoorDown and
		// shows TruckSound. Only after that is the trailer tipped.
		string output = Level(4, "truck OnTriggerEnter Parking", "set GameManager Truck_Door true", "set DoorSlider value 1", "wait 2");
		Assert.True(GameManager.Instance.DoorDown);
		Assert.Contains("shown: TruckSound", output);
		Commands.Run("set GameManager Truck_Door false");
		Commands.Run("set GameManager Truck_Trailer true");
		Commands.Run("set TrailerSlider value 0");
		Commands.Run("wait 3");
		// On level 2 the door is never lowered before the tip, and there TruckSnow1 stays; here
		// the snow swaps.
		Assert.True(Shown("TruckSnow2") && !Shown("TruckSnow1"));
	}

	[Fact]
	public void TrailerAndDoorStayInTheirRanges()
	{
		Level(2, "truck OnTriggerEnter Parking", "set GameManager Truck_Trailer true", "set TrailerSlider value 1", "wait 1");
		// Slider 1 is the trailer's rest end, so it stays at 0 and no sound plays.
		Assert.Equal(0, Find("Trailer").transform.localEulerAngles.x);
		Assert.False(Shown("TruckSound"));
		Commands.Run("set TrailerSlider value 0");
		Commands.Run("wait 3");
		// Transform.eulerAngles wraps every angle into 0..360, for example (-40 % 360 + 360) % 360
		// = 320, so a tilt below zero reads near 320.
		Near(320, Find("Trailer").transform.localEulerAngles.x);
		Assert.False(Shown("TruckSound"));
		Assert.True(Shown("TruckSnow1") && !Shown("TruckSnow2"));
		Commands.Run("set GameManager Truck_Trailer false");
		Commands.Run("set GameManager Truck_Door true");
		Commands.Run("set DoorSlider value 1");
		Commands.Run("wait 3");
		// A reading of 270 is the same angle as -90 after wrapping. Slider 0 must then bring the
		// door back to 0.
		Near(270, Find("Door").transform.localEulerAngles.x);
		Commands.Run("set DoorSlider value 0");
		Commands.Run("wait 3");
		Near(0, Find("Door").transform.localEulerAngles.x);
	}

	[Fact]
	public void SnowOnTheRoadCompletesTheLevelThreeSecondsLater()
	{
		Level(1, "Snow OnCollisionEnter Road");
		// SnowInRoad appears where the Snow is, and Road reads Untagged afterwards.
		Assert.True(Shown("SnowInRoad"));
		Assert.Equal(Find("Snow").transform.position.ToString(), Find("SnowInRoad").transform.position.ToString());
		Assert.Equal("Untagged", Find("Road").tag);
		// The two waits bracket the three-second delay: nothing is shown at 2.5 s, and
		// LevelComplete is shown at 3.1 s.
		Commands.Run("wait 2.5");
		Assert.False(Shown("LevelComplete"));
		Commands.Run("wait 0.6");
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void TruckPartOnTheRoadFailsAndP2Completes()
	{
		// A truck part touching the road fails the level. Reaching P2 afterwards still shows
		// LevelComplete.
		Level(2, "TruckBox OnCollisionEnter Road");
		Assert.True(Shown("LevelFailed"));
		Commands.Run("TruckBox OnTriggerEnter P2");
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void AfterP45TheRoadIsSafeAndTruck2TakesOver()
	{
		// After P45 the same road collision does not fail the level, and truck2 is not shown yet
		// at 2.5 s.
		Level(2, "Character OnTriggerEnter truck", "Character selectbutton", "TruckBox OnTriggerEnter P45", "TruckBox OnCollisionEnter Road", "wait 2.5");
		Assert.False(Shown("LevelFailed") || Shown("truck2"));
		Commands.Run("wait 0.6");
		// At 3.1 s truck2 replaces the truck, and the minimap and camera both switch to it.
		Assert.True(Shown("truck2") && Shown("NextStop") && !Shown("truck"));
		Assert.Same(Find("truck2"), Find("MiniMap").GetComponent<bl_MiniMap>().m_Target);
		Assert.Same(Find("truck2").transform, Find("MainCamera").GetComponent<VehicleCamera>().target);
	}

	[Fact]
	public void CompletingUnlocksTheNextLevelForTheNextRun()
	{
		// Completing level 2 raises LevelUnlock to 3 and writes it to the PlayerPrefs file.
		Level(2, "truck OnTriggerEnter P21");
		Assert.Equal(3, Preferences.Instance.LevelUnlock);
		Assert.Contains("levelUnlock=3", System.IO.File.ReadAllText(PlayerPrefs.path));
		// This second run starts from empty preferences and sets the unlock to 9. Completing level
		// 2 must not lower it back to 3.
		Level(2, "set Preferences LevelUnlock 9", "truck OnTriggerEnter P21");
		Assert.Equal(9, Preferences.Instance.LevelUnlock);
	}
}
