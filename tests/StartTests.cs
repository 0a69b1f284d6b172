/*
 * Tests the launch script, the game-over screen and the music player by stepping frames and
 * reading back saved settings, screen state and the loaded level. The launch script applies its
 * settings and loads the splash level at about half a second: nothing is saved at 0.45 seconds,
 * and everything is in place at 0.55.
 */
using UnityEngine;
using Xunit;

public class StartTests : Host
{
	static readonly string[] savedKeys = { "width", "height", "windowMode", "quality", "sound", "music" };

	[Theory]
	[InlineData(2560, 1440, 1920, 1080)]
	[InlineData(1920, 1080, 1920, 1080)]
	[InlineData(1600, 900, 1600, 900)]
	[InlineData(1024, 768, 1024, 768)]
	[InlineData(800, 600, 1024, 768)]
	public void First_start_saves_the_display_size_within_the_caps_and_the_defaults(int displayWidth, int displayHeight, int width, int height)
	{
		// The display size is held between 1024x768 and 1920x1080: 2560x1440 saves 1920x1080, and
		// 800x600 saves 1024x768. Volume starts at 0 so the test can see the defaults raise it to
		// 1.
		Screen.currentResolution = new Resolution { width = displayWidth, height = displayHeight };
		AudioListener.volume = 0;
		new GameObject("Start").AddComponent<start_Script>();
		Assert.True(Screen.fullScreen);
		Seconds(0.45f);
		Assert.False(PlayerPrefs.HasKey("quality"));
		Seconds(0.1f);
		Assert.Equal((width, height, true), (Screen.width, Screen.height, Screen.fullScreen));
		// The defaults saved are windowMode 0, quality 1, sound 1 and music 1, and quality 1
		// selects Good.
		Assert.Equal(new[] { width, height, 0, 1, 1, 1 }, System.Array.ConvertAll(savedKeys, k => PlayerPrefs.GetInt(k)));
		Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("SplashScene_Gamebrand", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, QualityLevel.Fastest)]
	[InlineData(1, QualityLevel.Good)]
	[InlineData(2, QualityLevel.Fantastic)]
	public void Saved_settings_set_the_saved_size_window_mode_and_quality(int quality, QualityLevel level)
	{
		// Saved quality values 0, 1 and 2 select Fastest, Good and Fantastic, and windowMode 1
		// gives a windowed screen.
		PlayerPrefs.SetInt("quality", quality);
		PlayerPrefs.SetInt("width", 1280);
		PlayerPrefs.SetInt("height", 1024);
		PlayerPrefs.SetInt("windowMode", 1);
		new GameObject("Start").AddComponent<start_Script>();
		Seconds(0.55f);
		Assert.Equal((1280, 1024, false), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal(level, QualitySettings.currentLevel);
		Assert.Equal("SplashScene_Gamebrand", Application.loadedLevelName);
	}

	[Fact]
	public void Game_over_screen_loads_the_menu_two_seconds_after_it_starts()
	{
		new GameObject("GameOver").AddComponent<GameOverScript>();
		// The menu loads between 1.95 and 2.05 seconds.
		Seconds(1.95f);
		Assert.Equal("", Application.loadedLevelName);
		Seconds(0.1f);
		Assert.Equal("GUIScene2", Application.loadedLevelName);
	}

	[Fact]
	public void Music_plays_its_two_clips_in_turn_across_level_loads_and_only_once()
	{
		PlayerPrefs.SetInt("music", 1);
		AudioClip one = Clip(1), two = Clip(0.5f);
		var music = new GameObject("Music");
		var source = music.AddComponent<AudioSource>();
		music.AddComponent<MusicScript>(m => { m.myClip1 = one; m.myClip2 = two; });
		// Loading a level keeps the music object, and the first clip starts playing.
		Application.LoadLevel("CP_In_01");
		Frames(1);
		Assert.Same(music, GameObject.Find("Music"));
		Assert.True(source.isPlaying);
		Assert.Same(one, source.clip);
		// A second music object added later never gets a clip, so only the first one plays.
		var copy = new GameObject("Music copy");
		var copySource = copy.AddComponent<AudioSource>();
		copy.AddComponent<MusicScript>(m => { m.myClip1 = one; m.myClip2 = two; });
		// Clip one lasts 1 second, so it has ended by 1.05 seconds and clip two is playing by
		// 1.15. Clip two lasts 0.5 seconds, so clip one is playing again by 1.75.
		Seconds(1.05f);
		Assert.False(source.isPlaying);
		Seconds(0.1f);
		Assert.True(source.isPlaying);
		Assert.Same(two, source.clip);
		Seconds(0.6f);
		Assert.True(source.isPlaying);
		Assert.Same(one, source.clip);
		Assert.Null(copySource.clip);
	}

	[Fact]
	public void Music_plays_nothing_without_music_1()
	{
		// Music is not set to 1, so no clip is assigned even after two seconds.
		var source = new GameObject("Music").AddComponent<AudioSource>();
		source.gameObject.AddComponent<MusicScript>(m => { m.myClip1 = Clip(1); m.myClip2 = Clip(1); });
		Seconds(2);
		Assert.Null(source.clip);
	}
}
