/*
 * Plays the escape-room scene Room through Game.Start and Game.Do, capturing everything Game.Echo
 * prints into log so that start-up output can be checked too. Each start gets a fresh data folder
 * and PlayerPrefs seeded from "key=value" strings. Resume jumps straight to a saved room with
 * chosen puzzle flags and plays through the intro. Taps name buttons: room numbers, negative codes
 * for item spots and locks, Slot i for the item box, and the panel controls. Results are read
 * through On (active flags), Label, Slot and Pref. Room moves need the half-second Move wait
 * before the next tap reaches the new room.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The escape-room game (R1–R19) played through the example's scene Room and its commands, then the rules those jobs rest on.
/// </summary>
[Collection ("Game")]
public class RoomTests
{
	// The intro story: its panel shows after 0.5 s; each line takes a tap to finish and one to go on; then 0.5 s until the room.
	const string Intro = "wait 1\ntap TextUi\ntap TextUi\ntap TextUi\ntap TextUi\nwait 1";
	/// <summary>
	/// Inserts a 0.5 s wait between room taps, with newlines on both sides, as in "tap 1" + Move +
	/// "tap 5".
	/// </summary>
	const string Move = "\nwait 0.5\n";

	/// <summary>
	/// xUnit creates a new instance for each test, so each test gets an empty log of its own.
	/// </summary>
	readonly StringBuilder log = new StringBuilder ();

	public RoomTests ()
	{
		// Echo is static, so each new instance re-points it at its own log. R1 reads this log
		// because output printed during Start is not returned by Game.Do.
		Game.Echo = line => log.AppendLine (line);
	}

	// A start from saved settings ("key=value", a value with a point is a float).
	void Start (string platform, params string[] prefs)
	{
		// A new GUID folder keeps screenshots and other saved files from leaking between starts.
		// It is set before Game.Start.
		string data = Path.Combine (Path.GetTempPath (), "escape-room-test-" + Guid.NewGuid ().ToString ("N"));
		EngineHost.DataPath = data;
		foreach (string p in prefs) {
			string[] kv = p.Split ('=');
			// A value containing a point is stored as a float ("DebugTimeCount=65.0" gives 65f);
			// anything else is stored as an int ("NazoFlag0=5").
			if (kv [1].Contains ('.')) PlayerPrefs.SetFloat (kv [0], float.Parse (kv [1], System.Globalization.CultureInfo.InvariantCulture));
			else PlayerPrefs.SetInt (kv [0], int.Parse (kv [1]));
		}
		Game.Start ("Room", platform, data);
	}

	// Resumes in a room with the given puzzle flags done, past the intro.
	string Resume (int room, params int[] flags)
	{
		// Resume(5, 1, 2) seeds NazoFlag0=5, NazoFlag1=1 and NazoFlag2=1.
		Start (null, new[] { "NazoFlag0=" + room }.Concat (flags.Select (f => "NazoFlag" + f + "=1")).ToArray ());
		return Game.Do (Intro);
	}

	static bool On (string path)
	{
		string[] parts = path.Split ('/');
		Transform t = Game.Find (parts [0]).transform;
		// "Room5/B" looks up Room5 and then its direct child B. activeSelf reads the object's own
		// flag, whatever its parents are set to.
		return (parts.Length == 1 ? t : t.Find (parts [1])).gameObject.activeSelf;
	}

	static string Label (string name) { return Game.Find (name).GetComponent<Text> ().text; }

	static string Slot (int i) { return Game.Find ("Slot" + i).transform.Find ("ItemImage").GetComponent<Image> ().sprite.name; }

	static string Taps (string name, int times) { return string.Join ("\n", Enumerable.Repeat ("tap " + name, times)); }

	/// <summary>
	/// Returns -1 for a missing key so the tests can tell "never saved" apart from 0 (see
	/// NazoFlag11 in R4).
	/// </summary>
	static int Pref (string key) { return PlayerPrefs.GetInt (key, -1); }

	// ---- the jobs ----

	[Fact]
	public void R1_A_new_game_starts_in_room_0_and_a_saved_one_in_its_room_with_its_puzzle_open ()
	{
		Start (null);
		Assert.Contains ("sound: bgm", log.ToString ());
		// A new game shows Room0 with its A child. UIRoot stays hidden until the intro ends, and
		// UI0's button 1 image starts fully transparent.
		Assert.True (On ("Room0") && On ("Room0/A"));
		Assert.False (On ("Room0/B") || On ("Room1"));
		Assert.False (On ("UIRoot"));
		Assert.True (On ("Debug"));
		Assert.Equal (0f, Game.Find ("UI0").transform.Find ("1").GetComponent<Image> ().color.a);
		Assert.Equal ("アイテムボックスが\nいっぱいです。", Label ("ItemBoxFullText"));

		log.Clear ();
		// The saved game resumes in room 5 with puzzle 1 solved, so Room1/B shows as well and
		// Panel5 is open. With PlayBGM=1, no bgm sound is logged.
		Start (null, "NazoFlag0=5", "NazoFlag1=1", "Language=1", "PlayBGM=1", "ItemBox1=0", "ItemBoxBak1=7");
		Assert.DoesNotContain ("sound: bgm", log.ToString ());
		Assert.True (On ("Room5") && On ("Room5/B") && On ("Room1/B"));
		Assert.False (On ("Room0"));
		Assert.True (On ("Panel5"));
		Assert.Equal ("The item box is full.", Label ("ItemBoxFullText"));
		// ItemBox1=0 falls back to ItemBoxBak1=7, so slot 1 shows Item7.
		Assert.Equal ("Item7", Slot (1));
	}

	[Fact]
	public void R2_The_intro_is_typed_out_a_tap_finishes_a_line_the_next_shows_the_next ()
	{
		Start (null);
		Game.Do ("wait 0.8");
		Assert.True (On ("TextUi"));
		// At 0.8 s the first line is still being typed, so only part of it shows.
		Assert.True (Label ("Text").Length > 0 && Label ("Text").Length < 10);
		Game.Do ("tap TextUi");
		Assert.Equal ("おかしな部屋に\n閉じ込められた！\n脱出しよう!", Label ("Text"));
		// One tap moves to the next line with a pop sound and the next tap finishes that line.
		Assert.Contains ("sound: pop", Game.Do ("tap TextUi\ntap TextUi"));
		Assert.Equal ("つづきからスタート！", Label ("Text"));
		Game.Do ("tap TextUi");
		Assert.False (On ("TextUi"));
		Assert.False (On ("UIRoot"));
		// After the last line, UIRoot returns once the 0.5 s pause has passed.
		Game.Do ("wait 0.6");
		Assert.True (On ("UIRoot") && On ("UI0"));
	}

	[Fact]
	public void R3_Room_buttons_slide_zoom_go_out_and_switch_and_save_the_room ()
	{
		Start (null);
		Game.Do (Intro);
		// A slide move switches the room after the wait and saves the new room in both NazoFlag0
		// and its Bak copy.
		Assert.Contains ("sound: move", Game.Do ("tap 1" + Move));
		Assert.True (On ("Room1") && On ("UI1"));
		Assert.False (On ("Room0") || On ("UI0"));
		Assert.Equal (1, Pref ("NazoFlag0"));
		Assert.Equal (1, Pref ("NazoFlagBak0"));
		// A zoom grows from the tapped button's point.
		Vector3 spot = Game.Find ("UI1").transform.Find ("5").position;
		Assert.Contains ("sound: zoom", Game.Do ("tap 5"));
		// Right after the tap, Room5 sits within 5 units of the button's y, which shows the zoom
		// starting from that point.
		Assert.InRange (Game.Find ("Room5").transform.position.y, spot.y - 5, spot.y + 5);
		Game.Do (Move);
		Assert.True (On ("Room5") && On ("Panel4"));
		// Goes out from 5 to 1, then to 0, then slides to 3; zoom panels like Panel4 close when
		// their room is left.
		Game.Do ("tap 1" + Move + "tap 0" + Move + "tap 3" + Move);
		Assert.True (On ("Room3"));
		Assert.False (On ("Panel4") || On ("Room1"));
		// This switch from 3 to 4 needs no wait: the room changes at once and is saved.
		Game.Do ("tap 4");
		Assert.True (On ("Room4") && On ("UI4"));
		Assert.False (On ("Room3"));
		Assert.Equal (4, Pref ("NazoFlag0"));
	}

	[Fact]
	public void R4_A_minus_code_picks_up_its_item_and_a_full_box_shows_the_notice_until_closed ()
	{
		Resume (5, 1, 2, 4, 6, 8, 10);
		Assert.True (On ("UI5/-3"));
		// The pickup code -3 puts Item1 in slot 0, saves it, sets NazoFlag3, hides the spot and
		// shows Room5/F.
		Game.Do ("tap -3");
		Assert.Equal ("Item1", Slot (0));
		Assert.Equal (1, Pref ("ItemBoxBak0"));
		Assert.False (On ("UI5/-3"));
		Assert.True (On ("Room5/F"));
		Assert.Equal (1, Pref ("NazoFlag3"));
		// The code for room r is -(2r - 7), so rooms 6, 7 and 8 give -5, -7 and -9.
		foreach (string room in new[] { "6", "7", "8" }) Game.Do ("tap 1" + Move + "tap " + room + Move + "tap -" + (int.Parse (room) * 2 - 7));
		Assert.Equal (new[] { "Item1", "Item2", "Item3", "Item4" }, Enumerable.Range (0, 4).Select (Slot));
		// A fifth pickup does not fit the four slots: the notice shows, the spot stays and
		// NazoFlag11 is left unsaved.
		Game.Do ("tap 1" + Move + "tap 2" + Move + "tap 9" + Move + "tap -11");
		Assert.True (On ("ItemBoxFull"));
		Assert.True (On ("UI9/-11"));
		Assert.Equal (-1, Pref ("NazoFlag11"));
		// While the notice is open, room buttons do nothing; once it is tapped closed, the move
		// goes through.
		Game.Do ("tap 2" + Move);
		Assert.True (On ("Room9"));
		Game.Do ("tap ItemBoxFull\ntap 2" + Move);
		Assert.False (On ("ItemBoxFull"));
		Assert.True (On ("Room2"));
	}

	[Fact]
	public void R5_An_item_is_selected_deselected_and_used_on_its_code ()
	{
		Resume (5, 1, 2);
		Game.Do ("tap -3\ntap Slot0");
		Assert.True (On ("Slot0/UseImage"));
		Game.Do ("tap Slot0");
		Assert.False (On ("Slot0/UseImage"));
		// The route is 5, 1, 2, then 12, and the item is selected just before its code is tapped.
		Game.Do ("tap 1" + Move + "tap 2" + Move + "tap 12" + Move + "tap Slot0");
		Assert.Contains ("sound: use", Game.Do ("tap -16"));
		Assert.Equal ("Empty", Slot (0));
		Assert.False (On ("UI12/-16"));
		Assert.True (On ("Room12/B"));
		Assert.Equal (1, Pref ("NazoFlag16"));
	}

	[Fact]
	public void R6_Zooming_into_room_5_opens_its_panel_the_dials_solve_it_and_close_closes ()
	{
		Start (null);
		Game.Do (Intro + "\ntap 1" + Move + "tap 5" + Move);
		Assert.True (On ("Panel4"));
		// The dials take 1, 2 and 3 taps; the sprite name shows the third dial at 3.
		Game.Do ("tap BoxBlue1\n" + Taps ("BoxBlue2", 2) + "\n" + Taps ("BoxBlue3", 3));
		Assert.Equal ("BoxBlueD3", Game.Find ("BoxBlue3").GetComponent<Image> ().sprite.name);
		Assert.Contains ("sound: open", Game.Do ("tap BoxBlueOK"));
		Assert.False (On ("Panel4"));
		Assert.Equal (1, Pref ("NazoFlag1"));
		// Solving the box saves NazoFlag1, shows Room5/B and opens Panel5.
		Assert.True (On ("Room5/B") && On ("Panel5"));
		Assert.Contains ("sound: close", Game.Do ("tap Close5"));
		Assert.False (On ("Panel5"));
	}

	[Fact]
	public void R7_The_flowers_in_room_1_solve_when_set_to_their_colours ()
	{
		Resume (1);
		// Taps of 4, 2, 1 and 2 are not yet right; the extra Flow3 tap below makes 4-2-1-3, which
		// opens.
		string said = Game.Do (Taps ("Flow0", 4) + "\n" + Taps ("Flow1", 2) + "\ntap Flow2\n" + Taps ("Flow3", 2));
		Assert.DoesNotContain ("sound: open", said);
		Assert.Contains ("sound: open", Game.Do ("tap Flow3"));
		Assert.True (On ("Room1/J (3)") && On ("Room1/M (2)"));
		Assert.Equal (1, Pref ("NazoFlag12"));
		Assert.True (On ("Room10/SaboA") && On ("Room3/B"));
		Assert.True (On ("UI10/-13"));
	}

	[Fact]
	public void R8_A_coin_in_the_capsule_machine_turns_it_and_gives_a_capsule ()
	{
		Resume (7, 6);
		// Picks up the item at -7, selects it and walks 7, 1, 0, 3, then switches to 4, where the
		// machine is.
		Game.Do ("tap -7\ntap Slot0\ntap 1" + Move + "tap 0" + Move + "tap 3" + Move + "tap 4");
		Game.Do ("tap Gacha");
		Assert.True (On ("Panel1"));
		string said = Game.Do ("tap CoinSlot\nwait 1");
		Assert.Contains ("sound: coin", said);
		Assert.True (On ("GachaCoin"));
		Assert.Equal ("Empty", Slot (0));
		// About 5.5 s after the coin goes in, the machine animates, plays its turn sound and puts
		// Item11 in the emptied slot.
		said = Game.Do ("wait 4.5");
		Assert.Contains ("animation: Gacha plays Gacha", said);
		Assert.Contains ("sound: gacha-turn", said);
		Assert.Equal ("Item11", Slot (0));
		Assert.True (On ("CoinSlotIn"));
		Assert.Contains ("picture: Gacha shows Window100", Game.Do ("tap Close1\nwait 2"));
		Assert.False (On ("CoinSlotIn"));
		// Closing is refused while the machine turns, then gives the moves back.
		Assert.True (On ("Panel1"));
		// Once the turn has finished, Close1 works and room moves are possible again.
		Game.Do ("tap Close1\ntap 3" + Move);
		Assert.True (On ("Room3"));
	}

	[Fact]
	public void R9_Taps_and_play_time_count_after_the_intro_and_are_saved ()
	{
		Start (null);
		// Taps during the intro are not counted.
		Game.Do ("wait 0.8\ntap BG");
		Assert.Equal ("Tap : 0", Label ("TapText"));
		Game.Do (Intro + "\n" + Taps ("BG", 3) + "\nwait 2");
		Assert.Equal ("Tap : 3", Label ("TapText"));
		Assert.Equal (3, Pref ("TapCount"));
		Assert.Equal (3, Pref ("TapCountBak"));
		// The time text shows hours, minutes and seconds without padding. The saved time is
		// counted only from the end of the intro.
		Assert.Equal ("Time 0:0:2", Label ("TimeText"));
		Assert.InRange (PlayerPrefs.GetFloat ("TimeCount"), 2f, 2.2f);
		Assert.Equal (PlayerPrefs.GetFloat ("TimeCount"), PlayerPrefs.GetFloat ("TimeCountBak"));
	}

	[Fact]
	public void R10_Escape_twice_leaves_for_Inter ()
	{
		Start (null);
		// The first Escape shows the Quit window; a second press while it is up loads Inter.
		Game.Do (Intro + "\nkey escape");
		Assert.True (On ("Quit"));
		Assert.Contains ("scene: Inter", Game.Do ("wait 1\nkey escape"));
	}

	[Fact]
	public void R11_The_last_item_on_code_35_plays_the_ending_and_the_end_panel_leads_back ()
	{
		Resume (15, 22, 23, 36);
		// Picks up the item at -37, walks 15, 2, 3, 0 and selects it, so that code -35 accepts it.
		Game.Do ("tap -37\ntap 2" + Move + "tap 3" + Move + "tap 0" + Move + "tap Slot0");
		Assert.True (On ("UI0/-35"));
		string said = Game.Do ("tap -35\nwait 4");
		Assert.Contains ("sound: door", said);
		// The ending plays the door sound but no room-move sound, and it hides the item box, HUD
		// and room buttons.
		Assert.DoesNotContain ("sound: move", said);
		Assert.True (On ("Room0/F") && On ("EndImageBG") && On ("TextUi"));
		Assert.False (On ("ItemBox") || On ("Modoru") || On ("Hud") || On ("EndImage") || On ("UI0"));
		Assert.StartsWith ("モフモフ君：", Label ("Text"));
		// Eleven taps step through the ending lines to the last one.
		Game.Do (Taps ("TextUi", 11));
		Assert.Equal ("でも、もふもふだらけで\n楽しい夢だったな！", Label ("Text"));
		Game.Do ("tap TextUi\nwait 1");
		Assert.True (On ("EndPanel"));
		Game.Do ("tap BackMenu");
		Assert.False (On ("EndPanel"));
		Assert.True (On ("EndReturnMenu"));
		// Going back to the menu after the end panel turns the background sprite to Black.
		Assert.Equal ("Black", Game.Find ("BG").GetComponent<Image> ().sprite.name);
		Assert.Contains ("scene: Inter", Game.Do ("tap ReturnTitle"));
	}

	[Fact]
	public void R12_A_finished_video_opens_the_hint_a_failed_one_only_brings_the_music_back ()
	{
		Resume (5, 1);
		AudioSource bgm = Game.Find ("BGM").GetComponent<AudioSource> ();
		// The hint video mutes the BGM while it plays; after 1 s it is unmuted and the hint for
		// room 5 shows.
		Game.Do ("tap Hint");
		Assert.True (bgm.mute);
		Game.Do ("wait 1");
		Assert.False (bgm.mute);
		Assert.True (On ("HintPanel") && On ("HintPanel/5"));
		Assert.Equal ("Hint : 1", Label ("HintText"));
		Assert.Equal (1, Pref ("HintCount"));
		Assert.Equal (1, Pref ("HintCountBak"));
		Game.Do ("tap HintClose");
		Assert.False (On ("HintPanel"));
		// FailNext makes the next reward video fail: the music comes back, but no hint opens and
		// the count is unchanged.
		AdfurikunMovieRewardUtility.FailNext = true;
		Assert.Contains ("Reward video: failed", Game.Do ("tap Hint\nwait 1"));
		Assert.False (bgm.mute);
		Assert.False (On ("HintPanel"));
		Assert.Equal ("Hint : 1", Label ("HintText"));
	}

	[Fact]
	public void R13_On_Android_and_iOS_room_2_places_and_plays_the_native_ad_and_the_debug_buttons_drive_it ()
	{
		Start ("Android");
		Assert.Contains ("Native ad: hidden", Game.Do (Intro + "\nwait 3"));
		// In room 2 the native ad is placed at 135,1459 with size 405x225 and starts playing.
		string said = Game.Do ("tap 3" + Move + "tap 2\nwait 2");
		Assert.Contains ("Native ad: hidden at 135,1459 size 405x225", said);
		Assert.Contains ("Native ad: playing at 135,1459 size 405x225", said);
		said = Game.Do ("tap NativePause\ntap NativeStop\ntap NativeStart\ntap NativeDispose\ntap Interstitial\nwait 1");
		Assert.Contains ("Native ad: paused", said);
		Assert.Contains ("auto reload off", said);
		Assert.Contains ("Native ad: disposed", said);
		Assert.Contains ("Interstitial video: playing", said);
		// Leaving room 2 hides the ad again at the same spot.
		Assert.Contains ("Native ad: hidden at 135,1459", Game.Do ("tap 3" + Move));

		// iOS has no JNI: the position and size go in dp from the screen's dpi.
		Start ("IPhonePlayer");
		Game.Do (Intro + "\nwait 3");
		// The iOS position is half the Android pixels, rounded (135 to 68, 1459 to 730), while the
		// size stays 405x225.
		Assert.Contains ("Native ad: playing at 68,730 size 405x225", Game.Do ("tap 3" + Move + "tap 2\nwait 2"));
	}

	[Fact]
	public void R14_The_mini_game_prompt_loads_Furball_and_its_home_button_comes_back ()
	{
		Resume (4);
		Game.Do ("tap FurGame");
		Assert.Equal ("僕のゲームの謎をといたら\nヒントを教えてあげるよ！\n\nゲームで遊ぶ？", Label ("FurGameText"));
		// Yes loads Furball, and Furball's home dialog returns to Room in the saved room 4 instead
		// of room 0.
		Assert.Contains ("scene: Furball", Game.Do ("tap FurGameYes\nwait 0.5"));
		Assert.Contains ("scene: Room", Game.Do ("tap HomeButton\ntap HomeOKButton\nwait 0.1"));
		Assert.True (On ("Room4"));
		Assert.False (On ("Room0"));
	}

	[Fact]
	public void R15_Delete_all_wipes_the_saved_data ()
	{
		Resume (3, 12);
		// DellAll removes the saved keys entirely, so even HasKey is false afterwards.
		Game.Do ("tap DellAll");
		Assert.False (PlayerPrefs.HasKey ("NazoFlag0"));
		Assert.False (PlayerPrefs.HasKey ("NazoFlag12"));
	}

	[Fact]
	public void R16_Share_takes_a_screenshot_then_shares_it_on_Android_only ()
	{
		Start (null);
		// With no platform given, Share prints nothing.
		Assert.DoesNotContain ("Share", Game.Do (Intro + "\ntap Share\nwait 2"));
		Start ("Android");
		string said = Game.Do (Intro + "\ntap Share\nwait 2");
		Assert.Contains ("screenshot: image.png", said);
		// On Android the screenshot is written to persistentDataPath first, then shared with empty
		// text and url.
		Assert.Contains ("Share: text \"\" url \"\" image image.png", said);
		Assert.True (File.Exists (Path.Combine (Application.persistentDataPath, "image.png")));
	}

	[Fact]
	public void R17_Key_a_writes_the_screenshot ()
	{
		Start (null);
		// The screenshot path is relative to persistentDataPath, inside a Screenshot folder.
		Assert.Contains ("screenshot: Screenshot/Screenshot.png", Game.Do ("key a"));
		Assert.True (File.Exists (Path.Combine (Application.persistentDataPath, "Screenshot", "Screenshot.png")));
	}

	[Fact]
	public void R18_Sounds_play_and_the_effect_pool_plays_stops_and_hides ()
	{
		Start (null);
		Assert.Contains ("sound: move", Game.Do (Intro + "\ntap 1"));
		Transform pool = Game.Find ("EffPool").transform;
		// The effect pool holds 18 children.
		Assert.Equal (18, pool.childCount);
		// PlayEff activates and plays the pool's first effect, StopEff stops it and EffNumFals
		// hides it.
		Assert.Contains ("effect: Eff0(Clone)", Game.Do ("tap PlayEff"));
		Assert.True (pool.GetChild (0).gameObject.activeSelf);
		Assert.True (pool.GetChild (0).GetComponent<ParticleSystem> ().isPlaying);
		Game.Do ("tap StopEff");
		Assert.False (pool.GetChild (0).GetComponent<ParticleSystem> ().isPlaying);
		Game.Do ("tap EffNumFals");
		Assert.False (pool.GetChild (0).gameObject.activeSelf);
	}

	[Fact]
	public void R19_A_room_button_grows_on_press_while_moves_are_allowed ()
	{
		// room 4's button to room 3 sits at (-450, 500) from the centre: screen (90, 1460)
		Resume (4);
		Transform back = Game.Find ("UI4").transform.Find ("3");
		// While the FurGame prompt is open, a press does not grow the room button.
		Game.Do ("tap FurGame\npress 90 1460");
		Assert.Equal (1f, back.localScale.x);
		Game.Do ("release\ntap FurGameNo\npress 90 1460");
		Assert.True (On ("Room4"));
		// After FurGameNo the press grows the button to 1.2; release shrinks it back and moves to
		// room 3.
		Assert.Equal (1.2f, back.localScale.x);
		Game.Do ("release");
		Assert.Equal (1f, back.localScale.x);
		Assert.True (On ("Room3"));
	}

	// ---- the rules they rest on ----

	[Fact]
	public void ChangeRoom_loads_by_ResetData_and_falls_back_on_the_Bak_keys ()
	{
		// 1 wipes the saved keys and starts the long intro (set 2)
		Start (null, "ResetData=1", "NazoFlag0=5", "NazoFlagBak0=5", "TapCount=9", "ItemBoxBak0=3");
		// ResetData=1 ignores the saved room 5 and zeroes the saved keys.
		Assert.True (On ("Room0"));
		Assert.Equal ("Empty", Slot (0));
		Assert.Equal (0, Pref ("ItemBoxBak0"));
		Assert.Equal (0, Pref ("NazoFlag0"));
		Assert.Equal (0, Pref ("NazoFlagBak0"));
		Assert.Equal (0, Pref ("TapCount"));
		Game.Do ("wait 1\ntap TextUi");
		Assert.Equal ("目覚ましがなってる・・・・・・", Label ("Text"));
		// -1 copies the Debug keys, each with its own Bak fallback
		Start (null, "ResetData=-1", "DebugNazoFlag0=3", "DebugNazoFlag12=1", "DebugTapCountBak=7", "DebugTimeCount=65.0");
		Assert.True (On ("Room3") && On ("Room3/B"));
		Assert.Equal (3, Pref ("NazoFlagBak0"));
		Assert.Equal ("Tap : 7", Label ("TapText"));
		// A DebugTimeCount of 65 s shows as 0 h 1 min 5 s.
		Assert.Equal ("Time 0:1:5", Label ("TimeText"));
		// anything else loads the saved keys; a 0 or missing key falls back on its Bak copy
		Start (null, "NazoFlag0=0", "NazoFlagBak0=2", "TapCountBak=4", "HintCountBak=2");
		// NazoFlag0=0 falls back to NazoFlagBak0=2, so the game opens in room 2.
		Assert.True (On ("Room2"));
		Assert.Equal ("Tap : 4", Label ("TapText"));
		Assert.Equal ("Hint : 2", Label ("HintText"));
	}

	[Fact]
	public void OK_right_closes_the_panel_saves_the_flag_and_plays_open_wrong_plays_the_fail_sound ()
	{
		Resume (8);
		Assert.True (On ("Panel8"));
		// OK with an empty entry, or with five Aka1 taps, plays the wrong sound; the panel stays
		// and NazoFlag8 is not saved.
		Assert.Contains ("sound: wrong", Game.Do ("tap AkaOK"));
		Assert.Contains ("sound: wrong", Game.Do (Taps ("Aka1", 5) + "\ntap AkaOK"));
		Assert.True (On ("Panel8"));
		Assert.Equal (-1, Pref ("NazoFlag8"));
		// A sixth Aka1 tap clears the five-mark entry (see the keypad test) before the right code
		// is entered.
		Game.Do ("tap Aka1");
		// Enters 0, 0, 0, 3, 3; OK then saves NazoFlag8 and shows the spot -9 along with changes
		// in rooms 8 and 1.
		string said = Game.Do (Taps ("Aka0", 3) + "\n" + Taps ("Aka3", 2) + "\ntap AkaOK");
		Assert.Contains ("sound: open", said);
		Assert.False (On ("Panel8"));
		Assert.Equal (1, Pref ("NazoFlag8"));
		Assert.True (On ("UI8/-9") && On ("Room8/B") && On ("Room1/F"));
	}

	[Fact]
	public void A_keypad_press_past_its_last_slot_clears_the_entry ()
	{
		Resume (8);
		Game.Do (Taps ("Aka2", 5));
		Assert.All (Enumerable.Range (0, 5), i => Assert.True (On ("Panel8/AkaMark" + i)));
		Game.Do ("tap Aka2");
		// The sixth press on a five-slot pad clears every mark instead of adding one.
		Assert.All (Enumerable.Range (0, 5), i => Assert.False (On ("Panel8/AkaMark" + i)));

		Resume (4);
		// The PushKey pad has six slots, so its seventh press clears the entry and OK then fails.
		Game.Do ("tap PushKey\n" + Taps ("PushKey10", 6));
		Assert.True (On ("Panel2/PushKeyMark5"));
		Game.Do ("tap PushKey10");
		Assert.False (On ("Panel2/PushKeyMark0"));
		Assert.Contains ("sound: wrong", Game.Do ("tap PushKeyOK"));
	}

	[Fact]
	public void The_time_text_shows_hours_minutes_seconds_of_the_saved_time ()
	{
		Start (null, "TimeCount=3725.4");
		// 3725.4 s is 1 h 2 min 5.4 s and shows as 1:2:5; two more seconds give 1:2:7.
		Assert.Equal ("Time 1:2:5", Label ("TimeText"));
		Game.Do (Intro + "\nwait 2");
		Assert.Equal ("Time 1:2:7", Label ("TimeText"));
		Assert.InRange (PlayerPrefs.GetFloat ("TimeCountBak"), 3727f, 3728f);
	}

	[Fact]
	public void The_quit_window_stays_3_seconds_and_the_back_button_works_as_Escape ()
	{
		Start (null);
		Game.Do (Intro + "\nkey escape\nwait 2");
		Assert.True (On ("Quit"));
		// Past 3 s the Quit window closes without loading any scene.
		Assert.DoesNotContain ("scene:", Game.Do ("wait 1.1"));
		Assert.False (On ("Quit"));
		Assert.Contains ("sound: cancel", Game.Do ("tap Modoru"));
		Assert.True (On ("Quit"));
		// Taps on Modoru are not counted as taps.
		Assert.Equal ("Tap : 0", Label ("TapText"));
		Assert.Contains ("scene: Inter", Game.Do ("tap Modoru"));
	}

	[Fact]
	public void ChackUseItem_lets_a_code_pass_only_with_its_item_selected_and_slots_give_items_back ()
	{
		Resume (0, 22, 23);
		// Without the item selected, code -35 does nothing and prints no sound.
		string said = Game.Do ("tap -35");
		Assert.DoesNotContain ("sound:", said);
		Assert.True (On ("UI0/-35"));

		Resume (9, 10);
		Game.Do ("tap -11\ntap 2" + Move + "tap 1" + Move + "tap 0" + Move + "tap 13" + Move + "tap -25");
		Assert.True (On ("UI13/-25"));
		Assert.Equal ("Item5", Slot (0));
		// Using the item on -25 empties the slot, sets NazoFlag25 to 2, shows ZZ0 in rooms 13 and
		// 0, and swaps -25 for -26.
		Assert.Contains ("sound: use", Game.Do ("tap Slot0\ntap -25"));
		Assert.Equal ("Empty", Slot (0));
		Assert.Equal (2, Pref ("NazoFlag25"));
		Assert.True (On ("Room13/ZZ0") && On ("Room0/ZZ0") && On ("UI13/-26"));
		Assert.False (On ("UI13/-25"));
		// Tapping -26 gives the item back, hides ZZ0 and -26, brings back -25 and resets
		// NazoFlag25 to 0.
		Game.Do ("tap -26");
		Assert.Equal ("Item5", Slot (0));
		Assert.False (On ("Room13/ZZ0") || On ("UI13/-26"));
		Assert.True (On ("UI13/-25"));
		Assert.Equal (0, Pref ("NazoFlag25"));
	}
}
