/*
 * Drives the game scene through the Engine and checks its rules by their effects. Each test starts
 * a game through Play and brings objects into contact with Play.Put or by setting positions. It
 * then advances time with Engine.Step or Engine.Run and reads back positions, static fields on the
 * game scripts, TextMesh texts and the console lines counted by Play.Said. Input goes in as text
 * commands through Commands.Do. Static fields such as scriptSceneManager.ammoAmount are written
 * directly to force a state before acting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// the game scene: steering, scoring, pickups, throwing, enemies, the world and the pause
public class GameTests {

	static scriptPlayer Script(GameObject player) {
		return player.GetComponent<scriptPlayer>();
	}

	/// <summary>
	/// Presses at pixel (240, 200), holds for the given seconds of game time and releases. It
	/// returns what Play.Find gives for prefabAmmo, which is null when nothing was thrown; the hold
	/// length sets the throw strength that the later tests check.
	/// </summary>
	static GameObject Throw(float hold) {
		Commands.Do("press 240 200");
		Engine.Run(hold);
		Commands.Do("release");
		return Play.Find("prefabAmmo");
	}

	[Fact]
	public void The_player_falls_lands_on_a_platform_that_carries_it_up_and_steers_with_the_keys() {
		GameObject player = Play.Game();
		// The run lasts long enough to land, and the height reached becomes the baseline: in the
		// next second the platform must carry the player up by 1.7 to 1.9 units.
		Engine.Run(0.6f);
		float landed = player.transform.position.y;
		Engine.Run(1f);
		Assert.InRange(player.transform.position.y - landed, 1.7f, 1.9f);

		// Steering left must tilt the picture to 3 degrees, turn the shot side to the left and run
		// the walk animation backwards faster than speed 1.
		Commands.Do("axis -1");
		Engine.Run(0.3f);
		Assert.True(player.transform.position.x < -0.3f);
		Assert.Equal(3f, Script(player).playerPicture.localEulerAngles.z);
		Assert.True(scriptPlayer.shootLeft);
		Assert.True(Script(player).playerFoot.animation["playerWalk"].speed < -1f);
	}

	[Fact]
	public void Tilting_steers_twice_as_hard_within_half_a_tilt() {
		float[] moved = new float[2];
		float[] tilts = { 0.5f, 0.6f };
		for (int i = 0; i < 2; i++) {
			GameObject player = Play.Game();
			// With the keys off, Input.acceleration steers; each tilt gets a new game so the two
			// moves start alike.
			Script(player).keyboardControl = false;
			Input.acceleration = new Vector3(0f, tilts[i], 0f);
			Engine.Run(0.3f);
			moved[i] = -player.transform.position.x;
			Assert.Equal(3f, Script(player).playerPicture.localEulerAngles.z);
		}
		// Doubled within half a tilt, 0.5 steers like 1.0 while 0.6 stays 0.6, so the moves
		// compare as 1.0 / 0.6 = 1.67, inside 1.6 to 1.75.
		Assert.InRange(moved[0] / moved[1], 1.6f, 1.75f);
	}

	[Fact]
	public void The_walls_wrap_the_player_around_and_the_camera_follows_it_down() {
		GameObject player = Play.Game();
		Transform rig = Play.Find("cameraRig").transform;
		// Just past the right wall at 4.6, the player is at about -4.3 on the far side a tenth of
		// a second later, and the mirror case follows.
		player.transform.position = new Vector3(4.6f, 6f, -0.2f);
		Engine.Run(0.1f);
		Assert.InRange(player.transform.position.x, -4.31f, -4.29f);
		player.transform.position = new Vector3(-4.6f, 6f, -0.2f);
		Engine.Run(0.1f);
		Assert.InRange(player.transform.position.x, 4.29f, 4.31f);

		player.transform.position = new Vector3(0f, 1f, -0.2f);
		// With the player at height 1, a single step must bring the rig to -0.2, that is 1.2 below
		// the player, to three decimals.
		Engine.Step();
		Assert.Equal(-0.2f, rig.position.y, 3);
	}

	[Fact]
	public void Falling_scores_a_point_a_frame_and_the_HUD_shows_score_and_ammo_every_tenth_of_a_second() {
		Play.Fresh();
		Engine.Boot("game");
		// Ten points in 0.2 seconds at one point a frame means the run is ten frames of 0.02
		// seconds each.
		Engine.Run(0.2f);
		Assert.Equal(10, scriptSceneManager.playScore);
		Assert.Equal("10", Play.Find("score").GetComponent<TextMesh>().text);
		// Ammo is set to 3 at 0.2 s: the HUD still shows x0 at 0.28 s and shows x3 by 0.30 s, at
		// the next tenth.
		scriptSceneManager.ammoAmount = 3;
		Engine.Run(0.08f);
		Assert.Equal("x0", Play.Find("ammoAmountShadow").GetComponent<TextMesh>().text);
		Engine.Run(0.02f);
		Assert.Equal("x3", Play.Find("ammoAmount").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void A_treat_gives_35_with_a_floating_text_and_is_moved_away_then_recycled() {
		GameObject player = Play.Game();
		GameObject treat = Play.Find("iceCream");
		// The range of 35 to 36 leaves room for the one point a frame that falling may add in the
		// same step.
		Play.Put(treat, player);
		int before = scriptSceneManager.playScore;
		Engine.Step();
		Assert.InRange(scriptSceneManager.playScore - before, 35, 36);
		Assert.Equal(1, Play.Said("sound played: getIceCream"));
		// At z -10 the treat is out of play but kept for reuse; the floating +35 text is gone 0.7
		// s later.
		Assert.Equal(-10f, treat.transform.position.z);
		Assert.NotNull(Play.Find("scoreText+35"));
		Engine.Run(0.7f);
		Assert.Null(Play.Find("scoreText+35"));

		// A treat 15 above the rig is recycled 18 lower, about 3 below the rig, and returned to z
		// 0.
		float top = Play.Find("cameraRig").transform.position.y + 15f;
		treat.transform.position = new Vector3(0f, top, -10f);
		Engine.Step();
		Assert.Equal(0f, treat.transform.position.z);
		Assert.InRange(treat.transform.position.y, top - 18f, top - 17.9f);
	}

	[Fact]
	public void An_ammo_box_gives_10_balls_and_the_first_one_shows_the_shoot_help_for_3_seconds() {
		GameObject player = Play.Game();
		GameObject box = Play.Find("ammoBox");
		// The first box adds 10 balls and shows shootHelp; a step later the box is more than 90
		// below the player, with x kept within 3.35 either way.
		Play.Put(box, player);
		Engine.Step();
		Assert.Equal(10, scriptSceneManager.ammoAmount);
		Assert.True(Play.Find("ammoAmount").animation.isPlaying);
		Assert.NotNull(Play.Find("shootHelp"));
		Engine.Step();
		Assert.InRange(box.transform.position.x, -3.35f, 3.35f);
		Assert.True(box.transform.position.y < player.transform.position.y - 90f);
		Engine.Run(3f);
		Assert.Null(Play.Find("shootHelp"));

		// After the help has timed out, a second box adds ten more without showing the help again.
		Play.Put(box, player);
		Engine.Step();
		Assert.Equal(20, scriptSceneManager.ammoAmount);
		Assert.Null(Play.Find("shootHelp"));
	}

	[Fact]
	public void A_held_throw_sends_one_pooled_snowball_to_the_facing_side_and_costs_a_ball() {
		Play.Game();
		scriptSceneManager.ammoAmount = 2;
		// A hold of 0.2 s gives a strength of 0.97 and a velocity x of 4 × 0.97 × 2.5 = 9.7. The
		// tap that follows comes while this ball still flies and must spend no ball and make no
		// second ball.
		GameObject ball = Throw(0.2f);
		Assert.Equal(1, scriptSceneManager.ammoAmount);
		Assert.Equal(0.97f, scriptPlayer.shootPressTime, 3);
		Assert.Equal(4f * 0.97f * 2.5f, ball.rigidbody.velocity.x, 3);
		Commands.Do("tap 240 200");
		Assert.Equal(1, scriptSceneManager.ammoAmount);
		Assert.Single(Engine.Live, go => go.name == "prefabAmmo");

		// Once the first ball is done, a tap with no balls left plays the ammo HUD animation and
		// the noBalls sound instead of throwing.
		Engine.Run(1f);
		scriptSceneManager.ammoAmount = 0;
		Commands.Do("tap 240 200");
		Assert.True(Play.Find("ammoAmount").animation.isPlaying);
		Assert.Equal(1, Play.Said("sound played: noBalls"));
	}

	[Fact]
	public void A_throw_held_past_its_most_flies_at_the_strength_of_1_25_to_the_left_when_facing_left() {
		Play.Game();
		scriptSceneManager.ammoAmount = 1;
		Commands.Do("axis -1");
		// A one-second hold is capped at 1.25, so when facing left the ball flies at -(4 × 1.25 ×
		// 2.5) = -12.5.
		GameObject ball = Throw(1f);
		Assert.Equal(1.25f, scriptPlayer.shootPressTime);
		Assert.Equal(-12.5f, ball.rigidbody.velocity.x, 3);
	}

	[Fact]
	public void A_tap_off_the_shoot_area_throws_nothing() {
		Play.Game();
		scriptSceneManager.ammoAmount = 1;
		// Pixel (20, 780) lies near the top-left of a 480 by 800 screen, because Camera's mapping
		// puts screen y upward.
		Commands.Do("tap 20 780");
		Assert.Null(Play.Find("prefabAmmo"));
		Assert.Equal(1, scriptSceneManager.ammoAmount);
	}

	[Fact]
	public void A_snowball_scores_50_with_text_and_smoke_on_an_enemy_and_15_on_a_block() {
		Play.Game();
		scriptSceneManager.ammoAmount = 2;
		GameObject enemy = Play.Find("enemy"), block = Play.Find("block");
		// A zero hold still throws, and the 0.2 s run lets the ball travel before it is put on the
		// enemy. The hit sends the enemy to x 10, shows smoke and +50, and turns the ball off.
		GameObject ball = Throw(0f);
		Engine.Run(0.2f);
		Play.Put(enemy, ball);
		int before = scriptSceneManager.playScore;
		Engine.Step();
		Assert.InRange(scriptSceneManager.playScore - before, 50, 51);
		Assert.Equal(10f, enemy.transform.position.x);
		Assert.NotNull(Play.Find("smoke"));
		Assert.NotNull(Play.Find("scoreText+50"));
		Assert.Equal(1, Play.Said("sound played: snowBallHit"));
		Assert.False(ball.active);

		// This second throw depends on the first ball having been turned off; hitting a block
		// scores 15 and sends the block to x 10.
		ball = Throw(0f);
		Engine.Run(0.2f);
		Play.Put(block, ball);
		before = scriptSceneManager.playScore;
		Engine.Step();
		Assert.InRange(scriptSceneManager.playScore - before, 15, 16);
		Assert.Equal(10f, block.transform.position.x);
		Assert.NotNull(Play.Find("scoreText+15"));
	}

	[Fact]
	public void A_snowball_stops_on_a_tree_passes_a_broken_block_and_ends_off_screen() {
		Play.Game();
		scriptSceneManager.ammoAmount = 2;
		GameObject ball = Throw(0f), tree = Play.Find("tree");
		Vector3 treeAt = tree.transform.position;
		// A tree stops the ball and turns it off, and scriptAmmo.canShoot is true again for the
		// next throw.
		Play.Put(tree, ball);
		Engine.Step();
		Assert.False(ball.active);
		Assert.True(scriptAmmo.canShoot);
		// The tree goes back to where it stood so that the layout is the same for the second
		// throw.
		tree.transform.position = treeAt;

		ball = Throw(0f);
		Play.Put(Play.Find("block"), ball);
		Engine.Step();
		// The ball stays active through the block and ends by itself within a second, which frees
		// the next throw.
		Assert.True(ball.active);
		Engine.Run(1f);
		Assert.False(ball.active);
		Assert.True(scriptAmmo.canShoot);
	}

	[Fact]
	public void A_shield_kills_enemies_breaks_blocks_and_sends_poison_away_for_8_seconds() {
		GameObject player = Play.Game();
		GameObject shield = Script(player).shield.gameObject;
		GameObject pickup = Play.Find("getShield");
		// The pickup goes to z -180. With the shield up, an enemy and a block put 1.2 to either
		// side of the player go to x 10 with no death sound, and poison drops more than 59 without
		// poisoning.
		Play.Put(pickup, player);
		Engine.Step();
		Assert.True(shield.active);
		Assert.Equal(-180f, pickup.transform.position.z);
		Assert.Equal(1, Play.Said("sound played: getShield"));

		GameObject enemy = Play.Find("enemy"), block = Play.Find("block"), poison = Play.Find("poison");
		Play.Put(enemy, player, 1.2f);
		Play.Put(block, player, -1.2f);
		Engine.Step();
		Assert.Equal(10f, enemy.transform.position.x);
		Assert.Equal(10f, block.transform.position.x);
		Assert.Equal(0, Play.Said("hitEnemyDie"));
		Play.Put(poison, player, 1.2f);
		float y = poison.transform.position.y;
		Engine.Step();
		Assert.True(poison.transform.position.y < y - 59f);
		Assert.Equal(0, Play.Said("poisoned"));

		// At 5.98 s the shield animation still plays; 2 s later, past the 8 seconds, the shield
		// and its animation are off.
		Engine.Run(5.98f);
		Assert.True(shield.animation.isPlaying);
		Engine.Run(2f);
		Assert.False(shield.active);
		Assert.False(shield.animation.isPlaying);
	}

	[Fact]
	public void Poison_halves_the_speed_and_changes_the_eyes_for_8_seconds() {
		GameObject player = Play.Game();
		// The enemy is turned off so that only the poison acts on the player.
		Play.Find("enemy").active = false;
		Renderer eyes = Script(player).playerEyes.renderer;
		Play.Put(Play.Find("poison"), player);
		Engine.Step();
		Assert.Equal("playerPoisoned", eyes.material.name);
		Assert.Equal(1, Play.Said("sound played: poisoned"));
		Commands.Do("axis -1");
		Engine.Run(2f);
		// At half speed the walk animation runs at -2 to -1.9; after the 8 seconds it is back
		// below -2.5.
		Assert.InRange(Script(player).playerFoot.animation["playerWalk"].speed, -2f, -1.9f);
		Engine.Run(6f);
		Assert.Equal("playerNormal", eyes.material.name);
		Engine.Run(2f);
		Assert.InRange(Script(player).playerFoot.animation["playerWalk"].speed, -4f, -2.5f);
	}

	[Fact]
	public void The_second_poison_bottle_comes_after_45_seconds_69_below_the_first() {
		GameObject player = Play.Game();
		// The player is turned off for the long wait, so the test measures only when poison2
		// appears.
		player.active = false;
		GameObject first = Play.Find("poison");
		Engine.Run(44.9f);
		Assert.Null(Play.Find("poison2"));
		// At 45 s poison2 appears about 69 below the first bottle.
		Engine.Run(0.1f);
		Assert.InRange(Play.Find("poison2").transform.position.y - first.transform.position.y, -69.1f, -68.9f);
	}

	[Fact]
	public void An_enemy_touch_kills_the_player_with_a_spin_and_the_game_ends_with_the_score_saved() {
		GameObject player = Play.Game();
		Play.Put(Play.Find("enemy"), player);
		Engine.Step();
		Assert.Equal(1, Play.Said("sound played: hitEnemyDie"));
		// Half a second in, the player has spun past 100 degrees while the game is still loaded. A
		// second later mainMenu is loaded, and the score is saved under Score and shown on the
		// board.
		Engine.Run(0.5f);
		Assert.True(player.transform.localEulerAngles.z > 100f);
		Assert.Equal("game", Application.loadedLevelName);
		Engine.Run(1f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(scriptSceneManager.playScore, PlayerPrefs.GetInt("Score"));
		Assert.Equal("" + scriptSceneManager.playScore, Play.Find("score").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void An_enemy_rises_patrols_between_the_walls_is_warned_of_from_below_and_is_recycled_42_lower() {
		Play.Game();
		GameObject enemy = Play.Find("enemy");
		GameObject warn = enemy.GetComponent<scriptEnemy>().enemyWarn;
		float rig = Play.Find("cameraRig").transform.position.y;
		// An enemy at x 3.6, 5 below the rig, shows its warning at its own x and rises, and half a
		// second later it has moved left. Level with the rig the warning turns off, and at rig +
		// 15 the enemy is recycled to about rig - 27, 42 lower, at x 0.
		enemy.transform.position = new Vector3(3.6f, rig - 5f, -0.15f);
		Engine.Step();
		Assert.True(warn.active);
		Assert.Equal(enemy.transform.position.x, warn.transform.position.x, 1);
		Assert.True(enemy.transform.position.y > rig - 5f);
		Engine.Run(0.5f);
		Assert.True(enemy.transform.position.x < 3.6f);
		enemy.transform.position = new Vector3(0f, rig, -0.15f);
		Engine.Step();
		Assert.False(warn.active);
		enemy.transform.position = new Vector3(2f, rig + 15f, -0.15f);
		Engine.Step();
		Assert.InRange(enemy.transform.position.y, rig - 27f, rig - 26.9f);
		Assert.InRange(enemy.transform.position.x, -0.1f, 0.1f);
	}

	[Fact]
	public void Carried_14_65_above_the_camera_the_player_loses() {
		GameObject player = Play.Game();
		// Height 15 is past the limit of 14.65 above the camera, so within a tenth of a second
		// mainMenu loads with the score saved.
		player.transform.position = new Vector3(0f, 15f, -0.2f);
		Engine.Run(0.1f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(scriptSceneManager.playScore, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void The_world_is_laid_out_rises_ever_faster_is_recycled_and_keeps_reserved_areas_free() {
		Play.Game();
		// There are six platforms 3 apart from the top down, with six iceCreams; one step raises
		// the first platform, and speedInc grows over a second.
		float[] heights = Engine.Live.Where(go => go.GetComponent<scriptPlatform>() != null).Select(go => go.transform.position.y).ToArray();
		Assert.Equal(6, heights.Length);
		for (int i = 1; i < 6; i++) Assert.Equal(3f, heights[i - 1] - heights[i], 3);
		Assert.Equal(6, Engine.Live.Count(go => go.name == "iceCream"));
		Engine.Step();
		Assert.True(Engine.Live.First(go => go.GetComponent<scriptPlatform>() != null).transform.position.y > heights[0]);
		float speedInc = scriptPlatform.speedInc;
		Engine.Run(1f);
		Assert.True(scriptPlatform.speedInc > speedInc);

		float rig = Play.Find("cameraRig").transform.position.y;
		GameObject platform = Engine.Live.First(go => go.GetComponent<scriptPlatform>() != null);
		// A platform 10 above the rig is recycled to more than 7.9 below it.
		platform.transform.position = new Vector3(0f, rig + 10f, 0f);
		Engine.Step();
		Assert.True(platform.transform.position.y < rig - 7.9f);

		GameObject moving = Play.Find("movingPlatform");
		float x = moving.transform.position.x;
		Engine.Step();
		Assert.True(moving.transform.position.x > x);
		// The moving platform heads right at first, and placed at x 2.6 it turns back within 0.2
		// s.
		moving.transform.position = new Vector3(2.6f, moving.transform.position.y, 0f);
		Engine.Run(0.2f);
		Assert.True(moving.transform.position.x < 2.6f);

		GameObject box = Play.Find("ammoBox");
		// An ammo box put on a platform is moved at least 2.9 below it within 0.04 s, which keeps
		// the platform's area free.
		Play.Put(box, moving);
		Engine.Run(0.04f);
		Assert.True(box.transform.position.y < moving.transform.position.y - 2.9f);
	}

	[Fact]
	public void Bumping_a_tree_nods_sounds_and_bounces_the_player_back() {
		GameObject player = Play.Game();
		GameObject tree = Play.Find("tree");
		// Starting 1.02 left of the tree and walking right, the player meets it within at most 20
		// steps, and the loop stops at the first collision sound.
		player.transform.position = tree.transform.position + new Vector3(-1.02f, 0f, -0.2f);
		Commands.Do("axis 1");
		for (int i = 0; i < 20 && Play.Said("sound played: collision") == 0; i++) Engine.Step();
		Assert.Equal(1, Play.Said("sound played: collision"));
		Assert.True(Script(player).playerPicture.animation.isPlaying);
		Commands.Do("axis 0");
		// With the keys at 0, the bounce alone drives the player back, so the walk animation runs
		// backwards.
		Engine.Step();
		Assert.True(Script(player).playerFoot.animation["playerWalk"].speed < 0f);
	}

	[Fact]
	public void The_pause_button_or_back_key_stops_time_and_the_menu_resumes_or_quits() {
		Play.Game();
		// With timeScale at 0, Time.Advance adds nothing, so Time.time stays put, the score does
		// not grow and the HUD stays x0 even though ammoAmount is 4.
		Play.Tap(Play.Find("pauseButton"));
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Play.Find("pauseMenu"));
		float time = Time.time;
		int score = scriptSceneManager.playScore;
		scriptSceneManager.ammoAmount = 4;
		Engine.Run(1f);
		Assert.Equal(time, Time.time);
		Assert.Equal(score, scriptSceneManager.playScore);
		Assert.Equal("x0", Play.Find("ammoAmount").GetComponent<TextMesh>().text);

		// Resume restores a timeScale of 1 and the back key pauses again. Quit restores time
		// before loading mainMenu with the score saved.
		Play.Tap(Play.Find("resume"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Play.Find("pauseMenu"));
		Commands.Do("key escape");
		Assert.Equal(0f, Time.timeScale);
		Play.Tap(Play.Find("quit"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(scriptSceneManager.playScore, PlayerPrefs.GetInt("Score"));
	}

	[Theory]
	[InlineData(480, 800)]
	[InlineData(720, 1280)]
	public void The_HUD_and_buttons_are_pinned_to_screen_anchors(int width, int height) {
		// Expected pixels use integer division. On 480 by 800, pauseButton sits at 480 - 48 = 432
		// and 800 - 61 = 739; on 720 by 1280 it sits at 648 and 1182.
		Play.Fresh(width, height);
		Engine.Boot("game");
		AssertPixel("pauseButton", width - width / 10, height - height / 13);
		AssertPixel("ammoAmount", width / 8, height - height / 13);
		Engine.Run(1f);
		AssertPixel("pauseButton", width - width / 10, height - height / 13);
		AssertPixel("score", width / 2, height - 57);
		Engine.Boot("credits");
		AssertPixel("back", width / 8, height / 13);
		Engine.Boot("mainMenu");
		AssertPixel("moreFun", width - width / 10, height - height / 14);
	}

	/// <summary>
	/// Maps the object's position through Camera.main's WorldToScreenPoint, where x = ((x - eye x)
	/// / halfWidth + 1) × width / 2, and compares the result to two decimals.
	/// </summary>
	static void AssertPixel(string name, float x, float y) {
		Vector3 pixel = Camera.main.WorldToScreenPoint(Play.Find(name).transform.position);
		Assert.Equal(x, pixel.x, 2);
		Assert.Equal(y, pixel.y, 2);
	}
}
