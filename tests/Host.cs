using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part: an empty scene, the scripts' shared state as at launch, frames stepped,
/// and the messages that physics would send.
/// </summary>
public abstract class Host
{
	protected Host()
	{
		Engine.Reset();
		FPSWalker.playerScore = 0;
		FPSWalker.playerLives = 3;
		FPSWalker.playerRiddle = 0;
		FPSWalker.grounded = false;
		FPSWalker.pauseMenu = false;
		FPSWalker.inTutLevel = false;
		SaveID_Maneger.currentSaveID = 0;
		MusicScript.musicIsPlaying = false;
	}

	protected static void Frames(int count)
	{
		for (var i = 0; i < count; i++)
		{
			Engine.Step();
		}
	}

	protected static void Seconds(float seconds)
	{
		Frames((int)Math.Round(seconds / Engine.frameTime));
	}

	protected static AudioClip Clip(float seconds)
	{
		return AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false);
	}

	/// <summary>
	/// The ball as the scene has it: tagged Player, with FPSWalker, its required parts and a sound.
	/// </summary>
	protected static GameObject Player()
	{
		var player = new GameObject("Sphere") { tag = "Player" };
		player.AddComponent<AudioSource>();
		player.AddComponent<FPSWalker>();
		return player;
	}

	protected static Component Add(GameObject gameObject, Type type)
	{
		var addComponent = typeof(GameObject).GetMethods().Single(m => m.Name == "AddComponent" && m.GetParameters().Length == 0);
		return (Component)addComponent.MakeGenericMethod(type).Invoke(gameObject, null);
	}

	protected static Collider ColliderOf(GameObject gameObject)
	{
		return (Collider)gameObject.GetComponent(typeof(Collider));
	}

	protected static void Send(GameObject target, string message, object value = null)
	{
		target.SendMessage(message, value, SendMessageOptions.RequireReceiver);
	}

	protected static GUI.Control Drawn(Func<GUI.Control, bool> match)
	{
		return GUI.drawn.Single(match);
	}

	protected static GUI.Control Drawn(string text)
	{
		return Drawn(c => c.text == text);
	}

	protected static GUI.Control Drawn(Texture image)
	{
		return Drawn(c => c.image == image);
	}

	/// <summary>
	/// Clicks the middle of the control as drawn this frame, then runs the frame that sees it.
	/// </summary>
	protected static void Click(GUI.Control control)
	{
		Input.Click(new Vector2(control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2));
		Engine.Step();
	}

	protected static void Press(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Step();
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
	{
		Assert.True(Math.Abs(expected.x - actual.x) < tolerance && Math.Abs(expected.y - actual.y) < tolerance && Math.Abs(expected.z - actual.z) < tolerance,
			$"expected ({expected.x}, {expected.y}, {expected.z}), got ({actual.x}, {actual.y}, {actual.z})");
	}
}
