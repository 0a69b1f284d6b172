/*
 * Drives each level piece with the messages physics would send, then steps frames to see what the
 * script did to the scene and to FPSWalker's shared statics. Every test starts from the state
 * Host's constructor resets and builds only the objects the piece touches. It sends
 * OnTriggerEnter, OnTriggerStay or OnCollisionEnter by hand, passing the player's collider.
 * Removal is asserted only after a frame has been stepped. Timed effects are checked on both sides
 * of their delay, one step short and one step past, so each test pins the delay rather than a
 * loose bound.
 */
using System;
using UnityEngine;
using Xunit;

public class PiecesTests : Host
{
	[Fact]
	public void Coin_taken_by_a_grounded_player_is_removed_and_scores_250()
	{
		var player = Player();
		new GameObject("Coin").AddComponent<CoinDestroy_Script>();
		// The reset leaves grounded false, and pickups only count a grounded player, so it is set
		// before the message.
		FPSWalker.grounded = true;
		Send(GameObject.Find("Coin"), "OnTriggerEnter", ColliderOf(player));
		Assert.Equal(250, FPSWalker.playerScore);
		// The score changes inside the message itself, but the coin is asserted gone only after a
		// frame runs.
		Frames(1);
		Assert.Null(GameObject.Find("Coin"));
	}

	[Fact]
	public void Extra_life_taken_by_a_grounded_player_is_removed_and_adds_a_life()
	{
		var player = Player();
		var life = new GameObject("Life");
		life.AddComponent<HealthDestroy_Script>();
		FPSWalker.grounded = true;
		Send(life, "OnTriggerEnter", ColliderOf(player));
		// Lives start at 3 from the reset, so one pickup gives 4.
		Assert.Equal(4, FPSWalker.playerLives);
		Frames(1);
		Assert.Null(GameObject.Find("Life"));
	}

	[Fact]
	public void Key_taken_by_a_grounded_player_removes_the_key_and_its_shield_with_the_door_sound()
	{
		// The sound setting is switched on, and the test then expects the player's AudioSource to
		// hold the walker's CollectKeyClip.
		PlayerPrefs.SetInt("sound", 1);
		var player = Player();
		var walker = (FPSWalker)player.GetComponent(typeof(FPSWalker));
		walker.CollectKeyClip = Clip(1);
		var shield = new GameObject("Shield");
		var key = new GameObject("Key");
		// keyShield is linked before the touch, and the test expects it to be removed along with
		// the key.
		key.AddComponent<KeyScript>(k => k.keyShield = shield);
		FPSWalker.grounded = true;
		Send(key, "OnTriggerEnter", ColliderOf(player));
		Assert.Same(walker.CollectKeyClip, player.audio.clip);
		Frames(1);
		Assert.Null(GameObject.Find("Key"));
		Assert.Null(GameObject.Find("Shield"));
	}

	[Theory]
	[InlineData(typeof(CoinDestroy_Script))]
	[InlineData(typeof(HealthDestroy_Script))]
	[InlineData(typeof(KeyScript))]
	public void Pickups_wait_for_a_grounded_player_and_take_one_inside_after_four_seconds(Type pickupType)
	{
		var player = Player();
		var other = new GameObject("Box");
		other.AddComponent<CapsuleCollider>();
		var pickup = new GameObject("Pickup");
		Add(pickup, pickupType);
		// This first touch comes while the player is not grounded, so it must not count.
		Send(pickup, "OnTriggerEnter", ColliderOf(player));
		FPSWalker.grounded = true;
		// This collider belongs to an object not tagged Player, so it must be ignored even while
		// grounded.
		Send(pickup, "OnTriggerEnter", ColliderOf(other));
		// Seconds(3.9) steps 3.9 / Engine.frameTime frames, rounded. An OnTriggerStay this early
		// must leave the pickup in place, with score still 0 and lives still 3.
		Seconds(3.9f);
		Send(pickup, "OnTriggerStay", ColliderOf(player));
		Frames(1);
		Assert.Same(pickup, GameObject.Find("Pickup"));
		Assert.Equal((0, 3), (FPSWalker.playerScore, FPSWalker.playerLives));
		// Added to the 3.9 seconds already stepped, this passes four seconds, so the next stay
		// takes the pickup.
		Seconds(0.2f);
		Send(pickup, "OnTriggerStay", ColliderOf(player));
		Frames(1);
		Assert.Null(GameObject.Find("Pickup"));
	}

	[Fact]
	public void Death_takes_a_life_and_500_respawns_and_sets_the_container_straight()
	{
		var point = new GameObject("SpawnPoint");
		point.transform.position = new Vector3(5, 0, 0);
		var player = Player();
		// The spawn point is at x 5, and the respawn is later expected to put the player there.
		player.AddComponent<Spawn_Script>(s => s.spawnPoint = point.transform);
		var container = new GameObject("Container");
		container.AddComponent<CubeControl>();
		// The container is turned 90 degrees about z, and the death is expected to set it back to
		// identity.
		container.transform.rotation = Quaternion.Euler(0, 0, 90);
		var death = new GameObject("Death");
		death.AddComponent<DeathTrigger>();
		Seconds(1.1f);
		player.transform.position = new Vector3(-7, 0, 0);
		Send(death, "OnTriggerEnter", ColliderOf(player));
		// One death takes lives from 3 to 2 and score from 0 to -500.
		Assert.Equal((2, -500), (FPSWalker.playerLives, FPSWalker.playerScore));
		Assert.Equal(Quaternion.identity, container.transform.rotation);
		// The respawn is delayed. After 0.9 seconds the player is still at x -7, where it died,
		// and 0.2 seconds later it is at the spawn point's x 5, so the delay falls between those
		// two times.
		Seconds(0.9f);
		Assert.Equal(-7, player.transform.position.x, 3);
		Seconds(0.2f);
		Assert.Equal(5, player.transform.position.x, 3);
	}

	[Fact]
	public void Death_ignores_what_is_not_tagged_Player()
	{
		var box = new GameObject("Box");
		box.AddComponent<CapsuleCollider>();
		var death = new GameObject("Death");
		death.AddComponent<DeathTrigger>();
		// The box has a collider but no Player tag, so lives stay 3 and score stays 0.
		Send(death, "OnTriggerEnter", ColliderOf(box));
		Assert.Equal((3, 0), (FPSWalker.playerLives, FPSWalker.playerScore));
	}

	[Fact]
	public void Portal_moves_the_player_to_its_end_point_with_its_sound()
	{
		PlayerPrefs.SetInt("sound", 1);
		var player = Player();
		var end = new GameObject("End");
		end.transform.position = new Vector3(3, 4, 5);
		var portal = new GameObject("Portal");
		// The portal plays its own AudioSource, so that source is given a clip, and sound is
		// switched on above.
		portal.AddComponent<AudioSource>().clip = Clip(1);
		portal.AddComponent<Portal_Script>(p => p.portalEndPoint = end.transform);
		Send(portal, "OnTriggerEnter", ColliderOf(player));
		// AssertNear allows 1e-3 on each axis.
		AssertNear(new Vector3(3, 4, 5), player.transform.position);
		Assert.True(portal.audio.isPlaying);
	}

	/// <summary>
	/// Builds a goal of the given type with levelToLoad set to "Next" through reflection, so one
	/// helper serves every goal type, plus a plane with the name the caller pairs with that type.
	/// The plane starts turned 90 degrees about x so the win can be seen setting it straight. After
	/// one frame its renderer must be off, meaning the win plane stays hidden until the goal is
	/// won.
	/// </summary>
	static (GameObject plane, GameObject goal) Goal(Type goalType, string planeName)
	{
		var plane = new GameObject(planeName);
		plane.AddComponent<Renderer>();
		plane.transform.rotation = Quaternion.Euler(90, 0, 0);
		var goal = new GameObject("Goal");
		goal.AddComponent<AudioSource>().clip = Clip(1);
		goalType.GetField("levelToLoad").SetValue(Add(goal, goalType), "Next");
		Frames(1);
		Assert.False(plane.renderer.enabled);
		return (plane, goal);
	}

	/// <summary>
	/// Checks the win sequence. The plane is shown and set to identity at once, the player object
	/// named Sphere is gone after one frame, and "Next" loads between 1.9 and 2.1 seconds later.
	/// Application.loadedLevelName stays empty until a load is made.
	/// </summary>
	static void AssertWon(GameObject plane)
	{
		Assert.True(plane.renderer.enabled);
		Assert.Equal(Quaternion.identity, plane.transform.rotation);
		Frames(1);
		Assert.Null(GameObject.Find("Sphere"));
		Seconds(1.9f);
		Assert.Equal("", Application.loadedLevelName);
		Seconds(0.2f);
		Assert.Equal("Next", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(typeof(WintheChapter1_Script), 1)]
	[InlineData(typeof(WintheChapter2_Script), 2)]
	[InlineData(typeof(WintheChapter3_Script), 3)]
	[InlineData(typeof(WintheChapter4_Script), 4)]
	[InlineData(typeof(WintheChapter5_Script), 5)]
	[InlineData(typeof(WintheChapter6_Script), 6)]
	[InlineData(typeof(WintheChapter7_Script), 7)]
	[InlineData(typeof(WintheChapter8_Script), 8)]
	[InlineData(typeof(WintheChapter9_Script), 9)]
	[InlineData(typeof(WintheChapter10_Script), 10)]
	[InlineData(typeof(WintheChapter15_Script), 15)]
	public void Chapter_goal_saves_the_next_chapter_score_and_lives_and_loads_the_level(Type goalType, int chapter)
	{
		PlayerPrefs.SetInt("sound", 1);
		// Slot 2 has saved the same chapter as this goal, so winning writes chapter + 1 to it.
		SaveID_Maneger.currentSaveID = 2;
		PlayerPrefs.SetInt("Player SavedChapter2", chapter);
		var (plane, goal) = Goal(goalType, "Won_ChapterPlane");
		var player = Player();
		FPSWalker.grounded = true;
		// With 100 already scored, the goal adds 5000. The resulting 5100 is kept in the static
		// and also saved for the slot, together with the 3 lives.
		FPSWalker.playerScore = 100;
		Send(goal, "OnTriggerEnter", ColliderOf(player));
		Assert.Equal(chapter + 1, PlayerPrefs.GetInt("Player SavedChapter2"));
		Assert.Equal((5100, 5100, 3), (FPSWalker.playerScore, PlayerPrefs.GetInt("Player Score2"), PlayerPrefs.GetInt("Player Lives2")));
		Assert.True(goal.audio.isPlaying);
		AssertWon(plane);
	}

	[Theory]
	[InlineData(typeof(WintheChapter1_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheChapter2_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheChapter3_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheChapter4_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheChapter5_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheChapter6_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheChapter7_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheChapter8_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheChapter9_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheChapter10_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheChapter15_Script), "Won_ChapterPlane")]
	[InlineData(typeof(WintheGameScript), "Won_LevelPlane")]
	public void Goal_is_won_from_inside_by_a_grounded_player_after_four_seconds(Type goalType, string planeName)
	{
		// Slot 0, the reset default, has saved chapter 17, which is later than any goal here, so
		// its saved chapter must stay unchanged.
		PlayerPrefs.SetInt("Player SavedChapter0", 17);
		var (plane, goal) = Goal(goalType, planeName);
		var player = Player();
		FPSWalker.grounded = true;
		// No OnTriggerEnter is sent, so the win comes from OnTriggerStay alone. A stay at 3.8
		// seconds leaves the score at 0, and 0.2 seconds more passes four seconds and wins.
		Seconds(3.8f);
		Send(goal, "OnTriggerStay", ColliderOf(player));
		Assert.Equal(0, FPSWalker.playerScore);
		Seconds(0.2f);
		Send(goal, "OnTriggerStay", ColliderOf(player));
		Assert.NotEqual(0, FPSWalker.playerScore);
		Assert.Equal(17, PlayerPrefs.GetInt("Player SavedChapter0"));
		AssertWon(plane);
	}

	[Theory]
	[InlineData(typeof(WintheChapter1_Script))]
	[InlineData(typeof(WintheChapter2_Script))]
	[InlineData(typeof(WintheChapter3_Script))]
	[InlineData(typeof(WintheChapter4_Script))]
	[InlineData(typeof(WintheChapter5_Script))]
	[InlineData(typeof(WintheChapter6_Script))]
	[InlineData(typeof(WintheChapter7_Script))]
	[InlineData(typeof(WintheChapter8_Script))]
	[InlineData(typeof(WintheChapter9_Script))]
	[InlineData(typeof(WintheChapter10_Script))]
	[InlineData(typeof(WintheChapter15_Script))]
	public void Chapter_goal_keeps_the_saved_chapter_score_and_lives_of_a_later_chapter(Type goalType)
	{
		PlayerPrefs.SetInt("Player SavedChapter0", 17);
		var (plane, goal) = Goal(goalType, "Won_ChapterPlane");
		var player = Player();
		FPSWalker.grounded = true;
		// The saved chapter is ahead of this goal, so the score still gains 5000, but no score or
		// lives keys are written for slot 0.
		Send(goal, "OnTriggerEnter", ColliderOf(player));
		Assert.Equal(5000, FPSWalker.playerScore);
		Assert.Equal(17, PlayerPrefs.GetInt("Player SavedChapter0"));
		Assert.False(PlayerPrefs.HasKey("Player Score0"));
		Assert.False(PlayerPrefs.HasKey("Player Lives0"));
		AssertWon(plane);
	}

	[Fact]
	public void Tutorial_goal_ends_the_tutorial_adds_1500_and_loads_the_level()
	{
		var (plane, goal) = Goal(typeof(WintheGameScript), "Won_LevelPlane");
		var player = Player();
		// In the tutorial the goal clears inTutLevel, and the score ends at 1500.
		FPSWalker.inTutLevel = true;
		FPSWalker.grounded = true;
		Send(goal, "OnTriggerEnter", ColliderOf(player));
		Assert.False(FPSWalker.inTutLevel);
		Assert.Equal(1500, FPSWalker.playerScore);
		AssertWon(plane);
	}

	[Fact]
	public void Tutorial_reset_gives_a_grounded_player_three_lives_and_no_score()
	{
		var player = Player();
		var reset = new GameObject("Reset");
		reset.AddComponent<KillTutPoints>();
		FPSWalker.playerLives = 1;
		FPSWalker.playerScore = 800;
		// The player is not grounded, so the touch is ignored and lives 1 and score 800 stay as
		// they are.
		Send(reset, "OnTriggerEnter", ColliderOf(player));
		Assert.Equal((1, 800), (FPSWalker.playerLives, FPSWalker.playerScore));
		FPSWalker.grounded = true;
		Send(reset, "OnTriggerEnter", ColliderOf(player));
		Assert.Equal((3, 0), (FPSWalker.playerLives, FPSWalker.playerScore));
	}

	/// <summary>
	/// Creates a container with CubeControl and a separate object named Sphere at x 2, and sets
	/// grounded so rotate input is accepted. The sphere is not parented here; the test expects the
	/// cube to adopt it while turning.
	/// </summary>
	static (GameObject cube, GameObject sphere) Cube()
	{
		var cube = new GameObject("Container");
		cube.AddComponent<CubeControl>();
		var sphere = new GameObject("Sphere");
		sphere.transform.position = new Vector3(2, 0, 0);
		FPSWalker.grounded = true;
		return (cube, sphere);
	}

	[Fact]
	public void Cube_turns_90_degrees_about_z_carrying_the_sphere_and_letting_it_go_upright()
	{
		var (cube, sphere) = Cube();
		// One frame after Rotate Left the cube's local x axis points up, meaning it has turned +90
		// degrees about z, and the sphere is now its child.
		Input.PressButton("Rotate Left");
		Frames(1);
		AssertNear(Vector3.up, cube.transform.TransformDirection(new Vector3(1, 0, 0)));
		Assert.Same(cube.transform, sphere.transform.parent);
		// On the next frame the sphere is released. (2,0,0) turned 90 degrees about z is (0,2,0),
		// and a rotation w of ±1 means the sphere is upright again.
		Frames(1);
		Assert.Null(sphere.transform.parent);
		AssertNear(new Vector3(0, 2, 0), sphere.transform.position);
		Assert.Equal(1, Math.Abs(sphere.transform.rotation.w), 4);
		// After 0.3 seconds a Rotate Right is accepted and turns the cube back to x along +x.
		Seconds(0.3f);
		Input.PressButton("Rotate Right");
		Frames(1);
		AssertNear(new Vector3(1, 0, 0), cube.transform.TransformDirection(new Vector3(1, 0, 0)));
	}

	[Fact]
	public void Cube_does_not_turn_again_inside_the_reload_time_or_while_paused()
	{
		var (cube, _) = Cube();
		Input.PressButton("Rotate Left");
		Frames(1);
		// 0.2 seconds is still inside the reload time, so this press leaves x pointing up instead
		// of turning it on to -x.
		Seconds(0.2f);
		Input.PressButton("Rotate Left");
		Frames(1);
		AssertNear(Vector3.up, cube.transform.TransformDirection(new Vector3(1, 0, 0)));
		Seconds(0.2f);
		// By now more time has passed than the 0.3 seconds the previous test shows is enough, yet
		// the pause flag alone blocks the turn.
		FPSWalker.pauseMenu = true;
		Input.PressButton("Rotate Left");
		Frames(1);
		AssertNear(Vector3.up, cube.transform.TransformDirection(new Vector3(1, 0, 0)));
	}

	[Fact]
	public void Falling_cube_stays_until_touched_falls_a_second_later_and_is_gone_two_after()
	{
		var cube = new GameObject("Falling");
		cube.AddComponent<Rigidbody>();
		cube.AddComponent<FallinCube_Script>();
		// A second passes before the touch, so the fall timings below are measured from the touch
		// rather than from the start.
		Seconds(1);
		Send(cube, "OnTriggerEnter", ColliderOf(Player()));
		Seconds(0.95f);
		// At 0.95 seconds after the touch, y is still exactly 0. At 1.05 seconds it has begun to
		// drop.
		Assert.Equal(0, cube.transform.position.y);
		Seconds(0.1f);
		Assert.True(cube.transform.position.y < 0);
		// The cube is still present at 2.85 seconds after the touch and gone by 3.05, which is
		// about two seconds after the fall began.
		Seconds(1.8f);
		Assert.NotNull(GameObject.Find("Falling"));
		Seconds(0.2f);
		Assert.Null(GameObject.Find("Falling"));
	}

	[Fact]
	public void Platform_eases_between_its_targets_and_carries_a_body_until_it_leaves()
	{
		GameObject a = new GameObject("A"), b = new GameObject("B");
		b.transform.position = new Vector3(10, 0, 0);
		var platform = new GameObject("Platform");
		// Speed is 0.5 and the targets are 10 apart. The platform is at x 5 after 0.5 seconds,
		// reaches B at 1 second, and is back at x 5 at 1.5 seconds.
		platform.AddComponent<PlatformMover>(p => { p.targetA = a; p.targetB = b; p.speed = 0.5f; });
		Seconds(0.5f);
		AssertNear(new Vector3(5, 0, 0), platform.transform.position);
		var body = new GameObject("Body");
		body.transform.position = new Vector3(5, 1, 0);
		// A body on the platform sets grounded and then moves the same 5 units the platform does,
		// from (5,1,0) to (10,1,0).
		Send(platform, "OnCollisionEnter", new Collision(body.transform));
		Assert.True(FPSWalker.grounded);
		Seconds(0.5f);
		AssertNear(new Vector3(10, 0, 0), platform.transform.position);
		AssertNear(new Vector3(10, 1, 0), body.transform.position);
		// After the exit message the platform moves back to x 5, but the body stays at x 10.
		Send(platform, "OnCollisionExit", new Collision(body.transform));
		Seconds(0.5f);
		AssertNear(new Vector3(5, 0, 0), platform.transform.position);
		AssertNear(new Vector3(10, 1, 0), body.transform.position);
	}

	[Fact]
	public void Turning_props_turn_and_keep_their_symbol_and_elevator_axes_up()
	{
		var finish = new GameObject("Finish");
		finish.AddComponent<RotateFinishpoint>();
		var holder = new GameObject("Holder");
		var symbol = new GameObject("Symbol");
		symbol.AddComponent<DontTurnSymbol>();
		symbol.transform.parent = holder.transform;
		holder.transform.Rotate(45, 0, 0);
		var elevator = new GameObject("Elevator");
		elevator.transform.Rotate(0, 30, 0);
		elevator.AddComponent<Elevator_Script>();
		// After 900 frames the finish point's local x axis lies along -z, within 0.01. The
		// symbol's forward still points up under the holder's 45-degree tilt, and the elevator's
		// right points up despite its 30-degree yaw.
		Frames(900);
		AssertNear(new Vector3(0, 0, -1), finish.transform.TransformDirection(new Vector3(1, 0, 0)), 0.01f);
		AssertNear(Vector3.up, symbol.transform.forward);
		AssertNear(Vector3.up, elevator.transform.right);
	}

	[Fact]
	public void Editor_icons_are_drawn_at_their_objects()
	{
		// Marker i sits at x i, so the icon positions show which object drew which icon, and the
		// icon names must come out in the same order as these types.
		var gizmos = new[] { typeof(DeathTrigger), typeof(FinishPointGizmo), typeof(SpawnPointGizmo), typeof(PlatformTarget) };
		for (var i = 0; i < gizmos.Length; i++)
		{
			var marker = new GameObject("Marker" + i);
			marker.transform.position = new Vector3(i, 0, 0);
			Add(marker, gizmos[i]);
			Send(marker, "OnDrawGizmos");
		}
		Assert.Equal(new[] { "Skull And Crossbones Icon.tif", "Gizmo_FinishPoint.tif", "Gizmo_SpawnPoint.tif", "platformIcon.tif" }, Gizmos.icons.ConvertAll(icon => icon.name));
		Assert.Equal(new[] { 0f, 1f, 2f, 3f }, Gizmos.icons.ConvertAll(icon => icon.position.x));
	}
}
