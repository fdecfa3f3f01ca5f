/*
 * Checks the menu scenes: each test boots a scene with Engine.Boot after Play.Fresh, seeding
 * PlayerPrefs with SetInt beforehand. It then taps objects with Play.Tap or sends commands, and
 * reads the loaded level name, PlayerPrefs and the console lines counted by Play.Said. Buttons act
 * about 0.3 s after a tap, so most tests run that long before checking.
 */
using UnityEngine;
using Xunit;

// the loading screen, the main menu, the credits, the ad scene, music and snow
public class MenuTests {

	[Fact]
	public void Loading_cycles_its_dots_counts_the_launch_and_opens_the_main_menu_after_4_seconds() {
		Play.Fresh();
		PlayerPrefs.SetInt("ShowScore", 1);
		Engine.Boot("loading");
		TextMesh text = Play.Find("loading").GetComponent<TextMesh>();
		Assert.Equal("LOADING", text.text);
		Engine.Run(0.4f);
		Assert.Equal("LOADING.", text.text);
		Engine.Run(0.8f);
		Assert.Equal("LOADING...", Play.Find("loadingShadow").GetComponent<TextMesh>().text);
		Engine.Run(0.4f);
		Assert.Equal("LOADING", text.text);
		// On a first launch RateApp counts to 1, and ShowScore, set to 1 before the boot, is
		// cleared. The Google Play line depends on HasConnection on the machine running the test.
		Assert.Equal(1, PlayerPrefs.GetInt("RateApp"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShowScore"));
		Assert.Equal(1, Play.Said(scriptLoadingScreen.HasConnection() ? "Google Play Games: connecting" : "Google Play Games: signed out"));
		Engine.Run(2.38f);
		Assert.Equal("loading", Application.loadedLevelName);
		Engine.Run(0.02f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void The_main_menu_shows_the_rate_button_from_the_third_launch_and_the_score_board_after_a_game() {
		Play.Fresh();
		// With RateApp at 2, rate is hidden and pelinNimi shown; with 3 and ShowScore at 1, rate
		// and pisteet show instead.
		PlayerPrefs.SetInt("RateApp", 2);
		Engine.Boot("mainMenu");
		Assert.Null(Play.Find("rate"));
		Assert.NotNull(Play.Find("pelinNimi"));
		Assert.Null(Play.Find("pisteet"));

		PlayerPrefs.SetInt("RateApp", 3);
		PlayerPrefs.SetInt("ShowScore", 1);
		Engine.Boot("mainMenu");
		Assert.NotNull(Play.Find("rate"));
		Assert.Null(Play.Find("pelinNimi"));
		Assert.NotNull(Play.Find("pisteet"));
	}

	[Fact]
	public void Each_menu_button_animates_clicks_and_acts_after_a_third_of_a_second() {
		Play.Fresh();
		PlayerPrefs.SetInt("RateApp", 3);
		Engine.Boot("mainMenu");
		GameObject rate = Play.Find("rate");
		Play.Tap(rate);
		Assert.True(rate.animation.isPlaying);
		Assert.Equal(1, Play.Said("sound played: click"));
		Assert.Equal(0, Play.Said("URL opened"));
		Engine.Run(0.3f);
		Assert.Equal(1, Play.Said("URL opened: https://play.google.com/store/apps/details?id="));
		Play.Tap(Play.Find("moreFun"));
		Engine.Run(0.3f);
		Assert.Equal(1, Play.Said("URL opened: https://play.google.com/store/apps/developer?id="));
		Play.Tap(Play.Find("googlePlayServices"));
		Engine.Run(0.3f);
		Assert.Equal(1, Play.Said("URL opened: https://play.google.com/store/apps/details?id=com.google.android.gms"));
		// The gms link also starts with the details?id= text, so that count rises to 2.
		Assert.Equal(2, Play.Said("URL opened: https://play.google.com/store/apps/details?id="));
		Play.Tap(Play.Find("credits"));
		Engine.Run(0.3f);
		Assert.Equal("credits", Application.loadedLevelName);

		Engine.Boot("mainMenu");
		Play.Tap(Play.Find("play"));
		Engine.Run(0.3f);
		Assert.Equal("game", Application.loadedLevelName);
	}

	[Fact]
	public void A_tap_on_nothing_does_nothing() {
		Play.Fresh();
		Engine.Boot("mainMenu");
		// Pixel (20, 20) hits no button, so neither a scene change nor a sound follows.
		Commands.Do("tap 20 20");
		Engine.Run(0.5f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(0, Play.Said("sound played"));
	}

	[Fact]
	public void The_back_key_on_the_main_menu_shows_an_ad_mutes_the_sound_and_quits_after_4_seconds() {
		Play.Fresh();
		Engine.Boot("mainMenu");
		// The back key loads revMobScene at once; the ad, the muting and the pause come on the
		// next step, and quit comes at about 4 s.
		Commands.Do("key escape");
		Assert.Equal("revMobScene", Application.loadedLevelName);
		Engine.Step();
		Assert.Equal(1, Play.Said("ad shown: RevMob fullscreen"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(AudioListener.pause);
		Engine.Run(3.96f);
		Assert.False(Engine.quit);
		Engine.Run(0.04f);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void The_main_menu_shows_an_ad_3_times_in_10_after_a_game_and_never_before() {
		Play.Fresh();
		Engine.Boot("mainMenu");
		Engine.Step();
		Assert.Equal(0, Play.Said("ad shown"));

		PlayerPrefs.SetInt("ShowScore", 1);
		// At 3 in 10, 200 boots expect 60 AdBuddiz ads; the range of 45 to 75 leaves room for
		// chance.
		for (int i = 0; i < 200; i++) {
			Engine.Boot("mainMenu");
			Engine.Step();
		}
		Assert.InRange(Play.Said("ad shown: AdBuddiz"), 45, 75);
	}

	[Fact]
	public void Credits_open_the_facebook_page_and_quit_or_the_back_key_return_to_the_main_menu() {
		Play.Fresh();
		Engine.Boot("credits");
		Play.Tap(Play.Find("facebook"));
		Engine.Run(0.3f);
		Assert.Equal(1, Play.Said("URL opened: https://www.facebook.com/examplestudio"));
		Play.Tap(Play.Find("back"));
		Assert.True(Play.Find("back").animation.isPlaying);
		Engine.Run(0.3f);
		Assert.Equal("mainMenu", Application.loadedLevelName);

		Engine.Boot("credits");
		// The back key returns at once, without the 0.3 s wait of the back button.
		Commands.Do("key escape");
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void The_score_board_stores_marks_and_sounds_a_new_record_but_not_a_tie() {
		Play.Fresh();
		PlayerPrefs.SetInt("ShowScore", 1);
		// A score of 120 beats the record of 100: newRecord shows and TimeRecord becomes 120. The
		// second boot ties at 120, so newRecord is absent and the highScore sound is still counted
		// once.
		PlayerPrefs.SetInt("Score", 120);
		PlayerPrefs.SetInt("TimeRecord", 100);
		Engine.Boot("mainMenu");
		Assert.Equal("120", Play.Find("score").GetComponent<TextMesh>().text);
		Assert.Equal("120", Play.Find("recordShadow").GetComponent<TextMesh>().text);
		Assert.NotNull(Play.Find("newRecord"));
		Assert.Equal(120, PlayerPrefs.GetInt("TimeRecord"));

		Engine.Boot("mainMenu");
		Assert.Null(Play.Find("newRecord"));
		Assert.Equal("120", Play.Find("record").GetComponent<TextMesh>().text);
		Assert.Equal(1, Play.Said("sound played: highScore"));
	}

	[Fact]
	public void The_music_starts_once_and_plays_on_across_scenes() {
		Play.Fresh();
		Engine.Boot("loading");
		GameObject music = Play.Find("music");
		Engine.Run(4f);
		Play.Tap(Play.Find("play"));
		Engine.Run(0.3f);
		Assert.Equal("game", Application.loadedLevelName);
		// The music object is the same one through loading, mainMenu and game, so it survives
		// scene loads and starts only once.
		Assert.Same(music, Play.Find("music"));
		Assert.Equal(1, Play.Said("sound played: music"));
	}

	[Fact]
	public void The_snow_is_prewarmed_when_a_scene_starts() {
		Play.Fresh();
		Engine.Boot("mainMenu");
		ParticleEmitter snow = Play.Find("snow").GetComponent<ParticleEmitter>();
		// The snow has no particles at boot, and one step fills it.
		Assert.Equal(0, snow.particleCount);
		Engine.Step();
		Assert.True(snow.particleCount > 0);
	}
}
