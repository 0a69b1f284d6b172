/*
 * Tests that drive the ball player's scripts through the stub engine. Each test builds objects,
 * sends messages or steps frames, and then checks the static score, lives, riddle and grounded
 * fields or the rigidbody's velocity. Timing follows the stub loop: a level loads and a wait ends
 * only when a later frame is stepped.
 */
using UnityEngine;
using Xunit;

public class BallTests : Host
{
	[Fact]
	public void Messages_change_score_lives_and_riddles_with_their_clips_when_sound_is_on()
	{
		PlayerPrefs.SetInt("sound", 1);
		var player = Player();
		var walker = (FPSWalker)player.GetComponent(typeof(FPSWalker));
		walker.AddCoinScoreClip = Clip(1);
		walker.AddALiveClip = Clip(1);
		walker.LostALiveClip = Clip(1);
		walker.CollectKeyClip = Clip(1);
		Send(player, "CoinScore");
		Assert.Same(walker.AddCoinScoreClip, player.audio.clip);
		Send(player, "AddPlayerLive");
		Assert.Same(walker.AddALiveClip, player.audio.clip);
		Send(player, "AddPlayerLive");
		Send(player, "LostPlayerLive");
		Assert.Same(walker.LostALiveClip, player.audio.clip);
		Send(player, "PlayDoorSound");
		Assert.Same(walker.CollectKeyClip, player.audio.clip);
		// No frame has run since Play, so game time has not moved and the clip still counts as
		// playing.
		Assert.True(player.audio.isPlaying);
		Send(player, "NegScore");
		Send(player, "AddScore");
		Send(player, "AddChapterUnlockScore");
		Send(player, "RiddleCollect");
		// The sums trace the messages: CoinScore +250, NegScore -500, AddScore +1500 and
		// AddChapterUnlockScore +5000 give 6250. Two lives gained and one lost give 4, which holds
		// when lives start at 3.
		Assert.Equal((250 - 500 + 1500 + 5000, 4, 1), (FPSWalker.playerScore, FPSWalker.playerLives, FPSWalker.playerRiddle));
	}

	[Fact]
	public void Messages_play_no_clip_without_sound_1()
	{
		var player = Player();
		((FPSWalker)player.GetComponent(typeof(FPSWalker))).AddCoinScoreClip = Clip(1);
		Send(player, "CoinScore");
		Send(player, "PlayDoorSound");
		Assert.Null(player.audio.clip);
		Assert.Equal(250, FPSWalker.playerScore);
	}

	[Fact]
	public void Out_of_lives_loads_the_game_over_level_with_a_new_game()
	{
		var player = Player();
		((FPSWalker)player.GetComponent(typeof(FPSWalker))).gameOverLevel = "GameOver";
		FPSWalker.playerScore = 900;
		FPSWalker.playerLives = 1;
		Frames(1);
		Assert.Equal("", Application.loadedLevelName);
		Send(player, "LostPlayerLive");
		// LoadLevel only marks the level as pending, and the load happens at the end of a step, so
		// a frame must run before the name changes.
		Frames(1);
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Equal((3, 0), (FPSWalker.playerLives, FPSWalker.playerScore));
	}

	[Fact]
	public void Saved_progress_is_read_for_the_slot_and_a_missing_key_keeps_the_value_held()
	{
		SaveID_Maneger.currentSaveID = 2;
		PlayerPrefs.SetInt("Player Score2", 7000);
		PlayerPrefs.SetInt("Player Lives2", 5);
		PlayerPrefs.SetInt("Player Riddles1", 9);
		FPSWalker.playerRiddle = 4;
		new GameObject("Load").AddComponent<LoadPlayerPrefs>();
		// Slot 2 has score and lives keys but no riddle key. The riddle key that is set belongs to
		// slot 1, so the held riddle value of 4 stays.
		Assert.Equal((7000, 5, 4), (FPSWalker.playerScore, FPSWalker.playerLives, FPSWalker.playerRiddle));
	}

	[Fact]
	public void Spawn_moves_to_the_spawn_point_a_second_after_awake_and_after_each_death()
	{
		var point = new GameObject("SpawnPoint");
		point.transform.position = new Vector3(5, 2, 0);
		var ball = new GameObject("Ball");
		ball.AddComponent<Spawn_Script>(s => s.spawnPoint = point.transform);
		// At 0.9 s of game time the one-second wait has not ended; after a further 0.2 s it has.
		Seconds(0.9f);
		AssertNear(Vector3.zero, ball.transform.position);
		Seconds(0.2f);
		AssertNear(new Vector3(5, 2, 0), ball.transform.position);
		ball.transform.position = new Vector3(0, -50, 0);
		Send(ball, "OnDeath");
		Seconds(0.9f);
		AssertNear(new Vector3(0, -50, 0), ball.transform.position);
		Seconds(0.2f);
		AssertNear(new Vector3(5, 2, 0), ball.transform.position);
	}

	static Rigidbody Rolling(bool grounded, Vector3 velocity)
	{
		var player = Player();
		// A 90° turn about y takes the ball's own x axis onto world -z, so rolling along it shows
		// up as -6 on z. The -20 × 1/60 ≈ -0.333 on y is one frame of a downward pull.
		player.transform.Rotate(0, 90, 0);
		player.rigidbody.velocity = velocity;
		FPSWalker.grounded = grounded;
		Input.SetAxis("Move Ball", 1);
		Frames(1);
		return player.rigidbody;
	}

	[Fact]
	public void Grounded_ball_rolls_along_its_own_x_and_is_pulled_down()
	{
		AssertNear(new Vector3(0, -20 * Engine.frameTime, -6), Rolling(true, Vector3.zero).velocity);
	}

	[Fact]
	public void Ball_in_the_air_is_not_steered()
	{
		AssertNear(new Vector3(0, -20 * Engine.frameTime, 0), Rolling(false, Vector3.zero).velocity);
	}

	[Fact]
	public void Steering_change_is_clamped_on_x_and_z_and_none_on_y()
	{
		// The numbers fit a change toward the target (0, y, -6), clamped to 10 each way: x needs
		// +15 and gets +10, while z needs -26 and gets -10.
		AssertNear(new Vector3(-5, -3 - 20 * Engine.frameTime, 10), Rolling(true, new Vector3(-15, -3, 20)).velocity);
	}

	[Fact]
	public void Last_contact_below_the_centre_grounds_the_ball_and_leaving_ungrounds_it()
	{
		var player = Player();
		player.transform.position = new Vector3(0, 1, 0);
		ContactPoint below = new ContactPoint(new Vector3(0, 0.5f, 0)), above = new ContactPoint(new Vector3(0, 1.5f, 0));
		Send(player, "OnCollisionStay", new Collision(null, below));
		Assert.True(FPSWalker.grounded);
		// The last contact decides: it lies above the centre at y 1, so the ball is not grounded
		// even though an earlier contact lay below.
		Send(player, "OnCollisionStay", new Collision(null, below, above));
		Assert.False(FPSWalker.grounded);
		Send(player, "OnCollisionStay", new Collision(null, above, below));
		Assert.True(FPSWalker.grounded);
		Send(player, "OnCollisionExit", new Collision(null, below));
		Assert.False(FPSWalker.grounded);
	}
}
