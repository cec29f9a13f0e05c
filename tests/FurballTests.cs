/*
 * Drives the Furball scenes through the shared Game driver. Each test starts a scene with
 * Game.Start and feeds newline-separated commands (press, move, release, tap, wait) to Game.Do. It
 * then checks the printed lines such as "sound: …" and "scene: …", along with the objects' active
 * state, sprites, positions, Time.timeScale and PlayerPrefs. The static helpers build command
 * scripts (WalkRight, Drag, Taps) and read state back (Active, Slot, Sprite). Steps inside a test
 * depend on their order: an item has to be picked up and the 2 s get-item pause waited out before
 * its slot is selected and used.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The Furball mini-game (F1–F11) played through the example's scenes and commands.
/// </summary>
[Collection ("Game")]
public class FurballTests
{
	// The stick: a press in the bottom band of the screen (MoveCube), then a push 100 px right for 3 s
	// (from the start the player reaches the shut door at x 5 and the door comes into view).
	const string WalkRight = "press 540 192\nmove 640 192\nwait 3\nrelease";
	/// <summary>
	/// Chains the key pickup, the 2 s pause, selecting slot 0, the walk and the door taps. F4 shows
	/// that Time.timeScale stays 0 while the get-item image is up and returns to 1 only after the 2
	/// s wait, so the wait comes before the box is touched.
	/// </summary>
	const string GetKeyAndOpenDoor = "tap KeyCol\nwait 2\ntap ItemBox0\n" + WalkRight + "\ntap DoorCol\ntap OpenDoorButton";

	static GameObject Find (string name) { return Game.Find (name); }

	/// <summary>
	/// This uses activeInHierarchy, so an object also reads as inactive when any of its parents is
	/// switched off.
	/// </summary>
	static bool Active (string name) { return Find (name).activeInHierarchy; }

	/// <summary>
	/// Returns the sprite name of slot i's ItemImage child; the tests read "FurEmpty" as an empty
	/// slot.
	/// </summary>
	static string Slot (int i) { return Find ("ItemBox" + i).transform.Find ("ItemImage").GetComponent<Image> ().sprite.name; }

	static string Sprite (string name) { return Find (name).GetComponent<Image> ().sprite.name; }

	// Press on a world object, drag it by (dx, dy) world units, let go.
	static string Drag (string name, float dx, float dy)
	{
		// Converts the object's world position to the screen pixels that the press command
		// expects.
		Vector3 p = EngineHost.ScreenPoint (Find (name));
		// One world unit is 96 px, so Drag("Move", 5, 1) presses on the block and releases 480 px
		// right and 96 px up. InvariantCulture writes fractional pixels with a point on any
		// machine.
		return string.Format (CultureInfo.InvariantCulture, "press {0} {1}\nmove {2} {3}\nrelease", p.x, p.y, p.x + dx * 96, p.y + dy * 96);
	}

	static string Taps (string name, int times)
	{
		// Taps("TobiButton0", 3) gives three tap lines with no trailing newline, so callers put
		// "\n" between joined scripts.
		return string.Join ("\n", System.Linq.Enumerable.Repeat ("tap " + name, times));
	}

	[Fact]
	public void F1_Furball_starts_with_the_how_to_play_panel_and_a_shut_door ()
	{
		Game.Start ("Furball");
		Assert.StartsWith ("遊び方", Find ("AsobikataText").GetComponent<Text> ().text);
		Assert.True (Active ("DoorClose"));
		Assert.False (Active ("DoorOpen"));
		Assert.False (Active ("RoomText"));
		Assert.Equal ("Back to Room", Find ("HomeText").GetComponent<Text> ().text);
		// The help button plays its sound and hides the StartGameSetumei panel.
		Assert.Contains ("sound: setumei", Game.Do ("tap SetumeiButton"));
		Assert.False (Active ("StartGameSetumei"));

		// Loading a numbered room directly stores OmakeStage as one less than the room number
		// (Room 3 gives 2). It also changes the home label from room to home.
		Game.Start ("Furball 3");
		Assert.Equal ("Room 3", Find ("RoomText").GetComponent<Text> ().text);
		Assert.Equal (2, PlayerPrefs.GetInt ("OmakeStage"));
		Assert.Equal ("Back to Home", Find ("HomeText").GetComponent<Text> ().text);
		Assert.False (Active ("StartGameSetumei"));
	}

	[Fact]
	public void F2_The_stick_walks_the_player_and_a_push_up_jumps ()
	{
		Game.Start ("Furball");
		PlayerController player = Find ("Player").GetComponent<PlayerController> ();
		// This pushes the stick 100 px right for 1 s. MoveDir becomes 1 and the player covers
		// about one world unit, so the accepted range is 0.8–1.2.
		Game.Do ("press 540 192\nmove 640 192\nwait 1");
		Assert.True (Active ("StickImage"));
		Assert.Equal (1f, player.MoveDir);
		Assert.InRange (player.transform.position.x, 0.8f, 1.2f);
		// Moving the same held touch 108 px up, above the press point, makes the player jump off
		// the ground at y -7.5.
		Game.Do ("move 540 300\nwait 0.2");
		Assert.True (player.transform.position.y > -7f);
		Game.Do ("release\nwait 2");
		Assert.False (Active ("StickImage"));
		Assert.Equal (0f, player.MoveDir);
		// After release the stick image hides, MoveDir drops to 0, and within 2 s the player lands
		// back at y -7.5, compared to 2 decimals.
		Assert.Equal (-7.5f, player.transform.position.y, 2);
	}

	[Fact]
	public void F3_Blocks_slide_along_their_tracks_and_stop_at_the_ends ()
	{
		Game.Start ("Furball");
		// Dragging 5 units right and 1 up moves Move only along x; it stops at the end of its
		// track at x 1 while y stays -4. TateMove moves only along y and stops at -1.33.
		Game.Do (Drag ("Move", 5, 1));
		Assert.Equal (new Vector2 (1f, -4f), (Vector2)Find ("Move").transform.position);
		Game.Do (Drag ("TateMove", 1, 5));
		Assert.Equal (new Vector2 (-5f, -1.33f), (Vector2)Find ("TateMove").transform.position);
	}

	[Fact]
	public void F4_A_tapped_key_flies_into_the_box_and_can_be_selected ()
	{
		Game.Start ("Furball");
		// Picking up the key hides both the key and its collider, shows GetItemImage and sets
		// Time.timeScale to 0.
		Assert.Contains ("sound: get", Game.Do ("tap KeyCol"));
		Assert.False (Active ("Key"));
		Assert.False (Active ("KeyCol"));
		Assert.True (Active ("GetItemImage"));
		Assert.Equal (0f, Time.timeScale);
		Game.Do ("wait 2");
		Assert.False (Active ("GetItemImage"));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("FurKey", Slot (0));
		Assert.Contains ("sound: select", Game.Do ("tap ItemBox0"));
		Assert.True (Active ("UseImage"));
		// Selecting the slot marks the key as chosen in FurItemBox.ItemFlag[1].
		Assert.Equal (1, Find ("FurGameManager").GetComponent<FurItemBox> ().ItemFlag [1]);
		Game.Do ("tap ItemBox0");
		// GameObject.Find returns only active objects, so a null here means the second tap took
		// UseImage out of view.
		Assert.Null (GameObject.Find ("UseImage"));
	}

	[Fact]
	public void F5_The_door_opens_only_with_the_key_selected ()
	{
		Game.Start ("Furball");
		// Here the key is collected but its slot is never selected, so OpenDoorButton leaves the
		// door shut.
		Game.Do ("tap KeyCol\nwait 2\n" + WalkRight + "\ntap DoorCol");
		Assert.True (Active ("DoorPanel"));
		Game.Do ("tap OpenDoorButton");
		Assert.True (Active ("DoorClose"));
		Assert.Contains ("sound: close", Game.Do ("tap DoorCloseButton"));
		Assert.False (Active ("DoorPanel"));
		Assert.Equal (1f, Time.timeScale);
		// Once slot 0 is selected, the same taps open the door, swap DoorCol for DoorEnterCol and
		// use up the key.
		Assert.Contains ("sound: ok", Game.Do ("tap ItemBox0\ntap DoorCol\ntap OpenDoorButton"));
		Assert.True (Active ("DoorOpen"));
		Assert.True (Active ("DoorEnterCol"));
		Assert.False (Active ("DoorCol"));
		Assert.False (Active ("DoorPanel"));
		Assert.Equal ("FurEmpty", Slot (0));
	}

	[Fact]
	public void F6_The_door_dial_with_its_hint_clears_the_way ()
	{
		Game.Start ("Furball 2");
		Game.Do ("tap TobiraHintCol");
		Assert.True (Active ("Panel1"));
		Game.Do ("tap CloseButton1\ntap TobiraCol");
		Assert.True (Active ("Panel0"));
		// The dials start at 0 and each tap adds one (see the wrap test), so this enters 3-1-3
		// before OK.
		string output = Game.Do (Taps ("TobiButton0", 3) + "\n" + Taps ("TobiButton1", 1) + "\n" + Taps ("TobiButton2", 3) + "\ntap TobiOKButton");
		Assert.Contains ("sound: ok", output);
		Assert.False (Active ("Panel0"));
		Assert.False (Active ("Tobira"));
		Assert.False (Active ("TobiraCol"));
		Game.Do (WalkRight);
		// With Tobira gone, the walk ends at x 5, the same stopping point as the open walk in room
		// 1.
		Assert.Equal (5f, Find ("Player").transform.position.x, 2);
	}

	[Fact]
	public void F7_The_hammer_breaks_the_rock ()
	{
		Game.Start ("Furball 4");
		// Without the hammer selected, a tap leaves the rock in place.
		Game.Do ("tap IwaCol");
		Assert.True (Active ("Iwa"));
		Game.Do ("tap TuruCol\nwait 2\ntap ItemBox0");
		Assert.Contains ("sound: break", Game.Do ("tap IwaCol"));
		Assert.False (Active ("Iwa"));
		Assert.True (Active ("IwaEff"));
		Assert.Equal ("FurEmpty", Slot (0));
		// The break effect shown with IwaEff is gone again within 3 s.
		Game.Do ("wait 3");
		Assert.False (Active ("IwaEff"));
	}

	[Fact]
	public void F8_Walking_through_the_open_door_offers_Next_and_Back_to_Room ()
	{
		Game.Start ("Furball");
		Game.Do (GetKeyAndOpenDoor);
		// The Next/Back buttons appear only after the player walks through the door that
		// GetKeyAndOpenDoor opened.
		Assert.False (Active ("BackRoomButton"));
		Game.Do (WalkRight);
		Assert.True (Active ("BackRoomButton"));
		Assert.Contains ("scene: Room", Game.Do ("tap BackToRoomButton"));

		Game.Start ("Furball");
		Game.Do (GetKeyAndOpenDoor + "\n" + WalkRight);
		// Next from room 1 loads room 2.
		Assert.Contains ("scene: Furball 2", Game.Do ("tap NextButton"));
		// A tap right after a load reaches a started room.
		Assert.Contains ("scene: Furball 2", Game.Do ("tap RetryButton"));
	}

	[Fact]
	public void F9_The_camera_follows_the_player_and_scrolls_the_background ()
	{
		Game.Start ("Furball");
		Transform cam = Camera.main.transform;
		// Walks right for 2 s so that the camera has a reason to move.
		Game.Do ("press 540 192\nmove 640 192\nwait 2\nrelease");
		Assert.Equal (10f, Camera.main.orthographicSize);
		// The camera x stays between -1.5 and the player's x, so it never passes the player.
		Assert.InRange (cam.position.x, -1.5f, Find ("Player").transform.position.x);
		// The background offset is (camera x + 2) × 0.03; a camera at x 1 gives 0.09. It is
		// compared to 4 decimals.
		Assert.Equal ((cam.position.x + 2f) * 0.03f, cam.GetComponent<CameraController> ().BGMat.mainTextureOffset.x, 4);
		// The key can still be tapped after the camera has moved, so tap hit-testing follows the
		// moved view.
		Assert.Contains ("sound: get", Game.Do ("tap KeyCol"));
	}

	[Fact]
	public void F10_A_held_Home_button_grows_and_holds_the_player ()
	{
		Game.Start ("Furball");
		PlayerController player = Find ("Player").GetComponent<PlayerController> ();
		// A press on the Home button at (100, 1820) plays its sound, sets isPushButton and scales
		// the button to 1.2 until release. The release then opens the back-to-home dialog.
		Assert.Contains ("sound: button", Game.Do ("press 100 1820"));
		Assert.True (player.isPushButton);
		Assert.Equal (1.2f, Find ("HomeButton").transform.localScale.x);
		Game.Do ("release");
		Assert.False (player.isPushButton);
		Assert.Equal (1f, Find ("HomeButton").transform.localScale.x);
		Assert.True (Active ("BacktoHomeBG"));
	}

	[Fact]
	public void F11_A_cloud_comes_and_goes_and_a_dropped_vase_breaks ()
	{
		Game.Start ("Furball");
		// The prefab keeps its small cloud through a scene load.
		Game.Do ("tap RetryButton");
		Assert.NotNull (GameObject.Find ("CloudSmall"));
		// Within 0.6 s the small cloud is replaced by a spawned Cloud(Clone), which is no longer
		// found after a further 0.4 s.
		Game.Do ("wait 0.6");
		Assert.Null (GameObject.Find ("CloudSmall"));
		Assert.NotNull (GameObject.Find ("Cloud(Clone)"));
		Game.Do ("wait 0.4");
		Assert.Null (GameObject.Find ("Cloud(Clone)"));
		Assert.NotNull (GameObject.Find ("Kabin"));
		// Sliding Move 5 units left lets the vase drop, and within 1 s Kabin is no longer found.
		Game.Do (Drag ("Move", -5, 0) + "\nwait 1");
		Assert.Null (GameObject.Find ("Kabin"));
	}

	// ---- the rules the jobs rest on ----

	[Fact]
	public void Blocks_keep_the_grab_point_and_clamp_at_their_low_ends ()
	{
		Game.Start ("Furball");
		// Grabbed half a unit right of its centre (the block at 732 1008) and moved one unit left.
		Game.Do ("press 780 1008\nmove 684 1008\nrelease");
		// The block ends one unit left at x -1 rather than with its centre on the pointer, so the
		// half-unit grab offset is kept.
		Assert.Equal (-1f, Find ("Move").transform.position.x, 3);
		Game.Do (Drag ("Move", -3, 0));
		// Move's track runs from x -1.5 to 1 (with F3); TateMove's runs from y -5.8 to -1.33.
		Assert.Equal (-1.5f, Find ("Move").transform.position.x);
		Game.Do (Drag ("TateMove", 0, -9));
		Assert.Equal (-5.8f, Find ("TateMove").transform.position.y);
	}

	[Fact]
	public void Next_goes_one_room_on_and_stays_at_room_5 ()
	{
		Game.Start ("Furball 2");
		// NextButton is switched on by hand so the tap can reach it without clearing the room.
		Find ("NextButton").SetActive (true);
		Assert.Contains ("scene: Furball 3", Game.Do ("wait 0.1\ntap NextButton"));
		Game.Start ("Furball 5");
		Find ("NextButton").SetActive (true);
		// Room 5 is the last room, so Next reloads Furball 5 instead of going further.
		Assert.Contains ("scene: Furball 5", Game.Do ("wait 0.1\ntap NextButton"));
	}

	[Fact]
	public void Retry_reloads_and_the_home_dialog_cancels_or_leaves ()
	{
		Game.Start ("Furball 2");
		// Retry reloads the room it was tapped in.
		Assert.Contains ("scene: Furball 2", Game.Do ("tap RetryButton"));
		Game.Do ("tap HomeButton\ntap HomeCancelButton");
		Assert.False (Active ("BacktoHomeBG"));
		// Leaving from room 2 goes to Title, while leaving from room 1 (below) goes back to Room,
		// matching F1's two home labels.
		Assert.Contains ("scene: Title", Game.Do ("tap HomeButton\ntap HomeOKButton"));
		Game.Start ("Furball");
		Assert.Contains ("scene: Room", Game.Do ("tap HomeButton\ntap HomeOKButton"));
	}

	[Fact]
	public void A_full_box_shows_the_notice_in_the_players_language_and_keeps_the_item ()
	{
		Game.Start ("Furball 3");
		// Three pickups fill the box, so the fourth pickup, the key, is refused.
		Game.Do ("tap IchigoCol\nwait 2\ntap RollCol\nwait 2\ntap NyoroCol\nwait 2\ntap KeyCol");
		Assert.True (Active ("ItemBoxFull"));
		Assert.Equal ("アイテムボックスが\nいっぱいです。", Find ("ItemBoxFullText").GetComponent<Text> ().text);
		Assert.True (Active ("KeyCol"));
		// The full-box notice does not pause time, unlike the get-item image.
		Assert.Equal (1f, Time.timeScale);
		Game.Do ("tap ItemBoxFull");
		Assert.False (Active ("ItemBoxFull"));

		// The Language pref is read when the scene loads, which is why the text changes to English
		// only after the reload.
		PlayerPrefs.SetInt ("Language", 1);
		Game.Do ("tap RetryButton\nwait 0.1");
		Assert.Equal ("The item box is full.", Find ("ItemBoxFullText").GetComponent<Text> ().text);
	}

	[Fact]
	public void A_dial_wraps_after_9_and_the_door_dial_resets_on_opening ()
	{
		Game.Start ("Furball 2");
		// Nine taps from 0 give 9, and the tenth wraps back to 0.
		Game.Do ("tap TobiraCol\n" + Taps ("TobiButton0", 9));
		Assert.Equal ("FurNum9", Sprite ("TobiButton0"));
		Game.Do ("tap TobiButton0\ntap TobiButton1");
		Assert.Equal ("FurNum0", Sprite ("TobiButton0"));
		Assert.Equal ("FurNum1", Sprite ("TobiButton1"));
		// Closing and reopening the door dial puts every digit back to 0.
		Game.Do ("tap CloseButton0\ntap TobiraCol");
		Assert.Equal ("FurNum0", Sprite ("TobiButton1"));
	}

	[Fact]
	public void OK_right_opens_and_OK_wrong_only_sounds ()
	{
		Game.Start ("Furball 5");
		Game.Do ("tap NewFudaCol");
		Assert.True (Active ("Panel4"));
		Game.Do ("tap CloseButton4\ntap NewDoorCol\ntap NewButton0");
		// A wrong code plays the wrong sound and keeps Panel3 open, with time still held at 0.
		Assert.Contains ("sound: wrong", Game.Do ("tap NewOKButton"));
		Assert.True (Active ("Panel3"));
		Assert.Equal (0f, Time.timeScale);
		// NewButton0 was tapped once already, so this enters 1-3-7.
		Assert.Contains ("sound: ok", Game.Do (Taps ("NewButton1", 3) + "\n" + Taps ("NewButton2", 7) + "\ntap NewOKButton"));
		Assert.False (Active ("Panel3"));
		Assert.False (Active ("NewDoor"));
		Assert.False (Active ("NewDoorCol"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void Each_sweets_slot_takes_only_its_own_sweet_and_the_third_opens ()
	{
		Game.Start ("Furball 3");
		Game.Do ("tap IchigoCol\nwait 2\ntap RollCol\nwait 2\ntap NyoroCol\nwait 2\ntap OkashiDoorCol");
		// With nothing selected, a tap on a sweets slot prints nothing.
		Assert.Equal ("", Game.Do ("tap OkashiButton0"));
		// Slot 1 holds FurRoll; slot 0 refuses it and the roll stays in the box.
		Game.Do ("tap ItemBox1\ntap OkashiButton0");
		Assert.False (Active ("OkashiImage0"));
		Assert.Equal ("FurRoll", Slot (1));
		// The matching slot takes the roll, shows its image and empties the box slot.
		Assert.Contains ("sound: atehame", Game.Do ("tap OkashiButton1\nwait 0.1"));
		Assert.True (Active ("OkashiImage1"));
		Assert.Equal ("FurEmpty", Slot (1));
		Game.Do ("tap ItemBox0\ntap OkashiButton0\ntap ItemBox2");
		// Filling the third slot correctly closes the panel, removes OkashiDoor and restores time.
		Assert.Contains ("sound: ok", Game.Do ("tap OkashiButton2\nwait 0.1"));
		Assert.False (Active ("Panel2"));
		Assert.False (Active ("OkashiDoor"));
		Assert.Equal (1f, Time.timeScale);
	}
}
