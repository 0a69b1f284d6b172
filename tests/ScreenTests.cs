/*
 * Tests menu and overlay scripts through what they draw. Each frame's GUI.drawn list holds the
 * controls with their rect, text, image, colour and kind. Tests find a control by text, image or
 * kind, click its middle, and step the frame that handles the click. The screen size is set first
 * because expected rects are pixel values for that size. Scene loads, opened pages and quits are
 * read back from Application, and timed ones are bracketed just before and after their delay.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Host
{
	/// <summary>
	/// Compares all four fields as one tuple, so a failure reports every field.
	/// </summary>
	static void AssertRect(float x, float y, float width, float height, Rect rect)
	{
		Assert.Equal((x, y, width, height), (rect.x, rect.y, rect.width, rect.height));
	}

	static Vector2 Middle(Rect rect)
	{
		return new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
	}

	[Fact]
	public void Splash_fades_its_texture_in_a_centred_area_and_loads_the_level_after_the_wait()
	{
		// At 1920x1080 the 1024x768 area is centred: (1920 - 1024) / 2 = 448 and (1080 - 768) / 2
		// = 156.
		Screen.SetResolution(1920, 1080, true);
		var texture = new Texture2D(1, 1);
		new GameObject("Fade").AddComponent<FadeInScript>(f => { f.fadeOutTexture = texture; f.levelToLoad = "GUIScene1"; f.waitTime = 3; });
		Seconds(1);
		AssertRect(448, 156, 1024, 768, Drawn(texture).rect);
		// One second in, the texture's alpha has reached 0.7.
		Assert.Equal(0.7f, Drawn(texture).color.a, 3);
		// The level loads between 2.95 and 3.05 seconds, matching waitTime 3.
		Seconds(1.95f);
		Assert.Equal("", Application.loadedLevelName);
		Seconds(0.1f);
		Assert.Equal("GUIScene1", Application.loadedLevelName);
	}

	[Fact]
	public void Title_button_shows_its_hover_texture_under_the_mouse_and_a_click_opens_the_menu()
	{
		Screen.SetResolution(1400, 1050, true);
		Texture2D plain = new Texture2D(1, 1), hover = new Texture2D(1, 1);
		new GameObject("Title").AddComponent<guilabelscripttest>(t => { t.hovertest1 = plain; t.hovertest2 = hover; });
		Frames(1);
		// At 1400x1050 the plain button sits at (200,420,200,50), so the mouse at (300,445) lies
		// inside it.
		AssertRect(200, 420, 200, 50, Drawn(plain).rect);
		Assert.DoesNotContain(GUI.drawn, c => c.image == hover);
		Input.MoveMouse(new Vector2(300, 445));
		// Two frames after the move only the hover texture is drawn, in the larger rect
		// (160,415,400,100).
		Frames(2);
		AssertRect(160, 415, 400, 100, Drawn(hover).rect);
		Assert.DoesNotContain(GUI.drawn, c => c.image == plain);
		Input.Click(new Vector2(300, 445));
		Frames(1);
		Assert.Equal("GUIScene1", Application.loadedLevelName);
	}

	[Fact]
	public void At_a_screen_525_high_a_click_lands_on_the_halved_rect()
	{
		// Both sides are half of 1400x1050. The old click point now misses, while (150,222), about
		// half of it, hits, so the button scales with the screen.
		Screen.SetResolution(700, 525, true);
		new GameObject("Title").AddComponent<guilabelscripttest>();
		Input.Click(new Vector2(300, 445));
		Frames(1);
		Assert.Equal("", Application.loadedLevelName);
		Input.Click(new Vector2(150, 222));
		Frames(1);
		Assert.Equal("GUIScene1", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds the chapter menu at 1400x1050 with textures for chapters 1, 3 and 4. The cursor is
	/// hidden first so the test can see the menu show it, and one frame is stepped so the first
	/// draw is in GUI.drawn.
	/// </summary>
	static GUISkin_2_Script ChapterMenu()
	{
		Screen.SetResolution(1400, 1050, true);
		Screen.showCursor = false;
		var menu = new GameObject("Menu").AddComponent<GUISkin_2_Script>(m =>
		{
			m.unlockedTextureChapter1 = new Texture2D(1, 1);
			m.unlockedTextureChapter3 = new Texture2D(1, 1);
			m.lockedTextureChapter4 = new Texture2D(1, 1);
			m.unlockedTextureChapter4 = new Texture2D(1, 1);
		});
		Frames(1);
		return menu;
	}

	[Fact]
	public void Chapter_menu_shows_the_slots_name_and_opens_the_saved_chapters()
	{
		SaveID_Maneger.currentSaveID = 2;
		PlayerPrefs.SetString("Player Name2", "Ann");
		// Slot 2 has reached chapter 3, so chapters 1 and 3 draw unlocked and chapter 4 draws
		// locked.
		PlayerPrefs.SetInt("Player SavedChapter2", 3);
		var menu = ChapterMenu();
		Assert.True(Screen.showCursor);
		// The box shows the slot's saved name below two line breaks.
		Assert.Equal("\n \nAnn", Drawn(c => c.kind == "Box").text);
		Assert.NotNull(Drawn(menu.unlockedTextureChapter1));
		Assert.NotNull(Drawn(menu.lockedTextureChapter4));
		Assert.DoesNotContain(GUI.drawn, c => c.image == menu.unlockedTextureChapter4);
		Click(Drawn(menu.unlockedTextureChapter3));
		Assert.Equal("CP_In_03", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(false, "CP_In_13")]
	[InlineData(true, "CP_Bonus1_In")]
	public void Chapter_13_and_the_bonus_chapter_open_their_own_levels(bool bonus, string level)
	{
		// A saved chapter of 14 unlocks chapter 13 and the bonus. Their textures are set after the
		// first frame, so one more frame is stepped before they are drawn.
		PlayerPrefs.SetInt("Player SavedChapter0", 14);
		var menu = ChapterMenu();
		menu.unlockedTextureChapter13 = new Texture2D(1, 1);
		menu.unlockedTextureChapterBonus01 = new Texture2D(1, 1);
		Frames(1);
		Click(Drawn(bonus ? menu.unlockedTextureChapterBonus01 : menu.unlockedTextureChapter13));
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void A_locked_chapter_loads_nothing_and_the_menu_buttons_quit_and_go_back()
	{
		var menu = ChapterMenu();
		// With no saved name the box shows a fallback text, and with nothing saved chapter 4 is
		// locked.
		Assert.Equal("\n \nNo Name Set", Drawn(c => c.kind == "Box").text);
		Click(Drawn(menu.lockedTextureChapter4));
		Assert.Equal("", Application.loadedLevelName);
		Click(Drawn("Exit"));
		// Exit only requests a quit, so the menu is still drawn and Back to MainMenu can be
		// clicked afterwards.
		Assert.True(Application.quitRequested);
		Click(Drawn("Back to MainMenu"));
		Assert.Equal("GuiScene1", Application.loadedLevelName);
	}

	static enddemo EndOfDemo()
	{
		Screen.SetResolution(1920, 1080, true);
		var end = new GameObject("End").AddComponent<enddemo>(e => e.buyButton = new Texture2D(1, 1));
		Frames(1);
		return end;
	}

	[Fact]
	public void End_of_demo_buy_button_opens_the_page_and_quits_two_seconds_later()
	{
		var end = EndOfDemo();
		// The buy button opens a page, and the quit follows between 1.9 and 2.1 seconds later.
		Click(Drawn(end.buyButton));
		Assert.Equal("http://www.google.com/", Application.openedURL);
		Seconds(1.9f);
		Assert.False(Application.quitRequested);
		Seconds(0.2f);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void End_of_demo_exit_quits_two_seconds_later_and_play_again_opens_the_menu()
	{
		EndOfDemo();
		AssertRect(640, 840, 200, 50, Drawn("Play Again").rect);
		Click(Drawn("Exit"));
		Seconds(1.9f);
		Assert.False(Application.quitRequested);
		Seconds(0.2f);
		Assert.True(Application.quitRequested);
		// The quit was only requested, so Play Again still loads the menu.
		Click(Drawn("Play Again"));
		Assert.Equal("GuiScene1", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds the tutorial popup at 1400x1050 and checks its first frame: the cursor is shown, time
	/// is slowed to near zero, the title is the first control drawn, and the texture fills a
	/// 570-pixel square at (320,170).
	/// </summary>
	static Tut_Script Tutorial()
	{
		Screen.SetResolution(1400, 1050, true);
		Screen.showCursor = false;
		var tutorial = new GameObject("Tutorial").AddComponent<Tut_Script>(t => { t.tutTexture = new Texture2D(1, 1); t.okButton = new Texture2D(1, 1); });
		Frames(1);
		Assert.True(Screen.showCursor);
		Assert.Equal(0.0000001f, Time.timeScale);
		Assert.Equal("How to Play", GUI.drawn[0].text);
		AssertRect(320, 170, 570, 570, Drawn(tutorial.tutTexture).rect);
		return tutorial;
	}

	[Fact]
	public void Tutorial_popup_stops_time_until_its_OK_button_closes_it()
	{
		var tutorial = Tutorial();
		Click(Drawn(tutorial.okButton));
		// OK restores time scale 1 and hides the cursor at once, and from the next frame nothing
		// is drawn.
		Assert.Equal((1f, false), (Time.timeScale, Screen.showCursor));
		Frames(1);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void Escape_closes_the_tutorial_popup()
	{
		Tutorial();
		Press(KeyCode.Escape);
		Frames(1);
		Assert.Equal((1f, false, 0), (Time.timeScale, Screen.showCursor, GUI.drawn.Count));
	}

	/// <summary>
	/// Loads CP_In_02 first so Restart has a level to reload, then adds the overlay and steps a
	/// frame so it has drawn.
	/// </summary>
	static GameObject DebugOverlay()
	{
		Application.LoadLevel("CP_In_02");
		Frames(1);
		var overlay = new GameObject("Debug");
		overlay.AddComponent<ca>();
		Frames(1);
		return overlay;
	}

	[Fact]
	public void Debug_overlay_shows_the_real_frame_rate_and_slot_and_restarts_the_level_when_grounded()
	{
		SaveID_Maneger.currentSaveID = 3;
		var overlay = DebugOverlay();
		// Time is scaled to near zero while frames keep running. The fourth drawn control still
		// shows 58 to 63, so the rate comes from real time rather than scaled time.
		Time.timeScale = 0.0000001f;
		Seconds(0.6f);
		Assert.InRange(float.Parse(GUI.drawn[3].text), 58f, 63f);
		Assert.NotNull(Drawn("ID3"));
		FPSWalker.grounded = true;
		// When grounded, Restart removes the overlay and reloads the loaded level.
		Click(Drawn("Restart"));
		Assert.Null(GameObject.Find("Debug"));
		Assert.Equal("CP_In_02", Application.loadedLevelName);
	}

	[Fact]
	public void Debug_overlay_restart_does_nothing_in_the_air_and_exit_opens_the_menu()
	{
		DebugOverlay();
		// Grounded is false from the reset, so Restart does nothing here.
		Click(Drawn("Restart"));
		Assert.NotNull(GameObject.Find("Debug"));
		Click(Drawn("Exit"));
		Assert.Equal("GuiScene2", Application.loadedLevelName);
	}

	[Fact]
	public void HUD_shows_the_controls_the_slots_player_name_score_and_lives()
	{
		SaveID_Maneger.currentSaveID = 1;
		PlayerPrefs.SetString("Player Name1", "Ann");
		var walker = (FPSWalker)Player().GetComponent(typeof(FPSWalker));
		walker.controlTexture01 = new Texture2D(1, 1);
		FPSWalker.playerScore = 1750;
		FPSWalker.playerLives = 2;
		Frames(1);
		// The name comes from slot 1's saved key. Score and lives come from FPSWalker's statics
		// and are drawn as plain numbers.
		AssertRect(0, 670, 300, 100, Drawn(walker.controlTexture01).rect);
		AssertRect(889, 20, 180, 50, Drawn("Ann").rect);
		AssertRect(929, 65, 180, 50, Drawn("1750").rect);
		AssertRect(949, 100, 180, 50, Drawn("2").rect);
	}

	/// <summary>
	/// Escape pauses the game: the cursor is shown, pauseMenu is set, and time is slowed to near
	/// zero.
	/// </summary>
	static FPSWalker Paused()
	{
		Screen.SetResolution(1400, 1050, true);
		var walker = (FPSWalker)Player().GetComponent(typeof(FPSWalker));
		Press(KeyCode.Escape);
		Assert.Equal((true, true, 0.0000001f), (Screen.showCursor, FPSWalker.pauseMenu, Time.timeScale));
		return walker;
	}

	[Fact]
	public void Pause_menu_shows_the_instructions_window_and_resumes()
	{
		var walker = Paused();
		// The textures are set after the pause frame, so they are drawn from the frame in which
		// the toggle click runs.
		walker.tutTexture001 = new Texture2D(1, 1);
		walker.tutTexture010 = new Texture2D(1, 1);
		Click(Drawn(c => c.kind == "Toggle"));
		AssertRect(725, 170, 470, 600, Drawn(c => c.kind == "Window").rect);
		AssertRect(745, 200, 400, 400, Drawn(walker.tutTexture001).rect);
		// Images are spaced 410 apart, so the tenth sits at 200 + 9 × 410 = 3890.
		AssertRect(745, 3890, 400, 400, Drawn(walker.tutTexture010).rect);
		Assert.Equal(10, GUI.drawn.FindAll(c => c.rect.width == 400 && c.rect.height == 400).Count);
		// The button at x 1200 closes the instructions window.
		Click(Drawn(c => c.kind == "Button" && c.rect.x == 1200));
		Frames(1);
		Assert.DoesNotContain(GUI.drawn, c => c.kind == "Window");
		Click(Drawn("Resume Game"));
		Assert.Equal((false, false, 1f), (Screen.showCursor, FPSWalker.pauseMenu, Time.timeScale));
	}

	[Fact]
	public void Pause_menu_exit_gives_time_back_and_opens_the_menu()
	{
		Paused();
		// Exit restores time scale 1 and clears the pause before loading GuiScene2.
		Click(Drawn("Exit Game"));
		Assert.Equal((false, 1f), (FPSWalker.pauseMenu, Time.timeScale));
		Assert.Equal("GuiScene2", Application.loadedLevelName);
	}
}
