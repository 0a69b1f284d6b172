/*
 * Ends a level when the player touches this trigger. The win plane is hidden at start; on a win it
 * is shown upright, a sound plays if the "sound" preference is 1, and after 2 seconds levelToLoad
 * is loaded. OnTriggerEnter wins at once if FPSWalker.grounded is set, and OnTriggerStay wins
 * while the player stays inside once the game clock reaches 4 seconds.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

/// <summary>
/// Win the game script.
/// </summary>
[System.Serializable]
public class WintheGameScript : MonoBehaviour
{
	/// <summary>
	/// The level to load.
	/// </summary>
	public string levelToLoad;

	/// <summary>
	/// The start time.
	/// </summary>
	private object startTime;
	
	/// <summary>
	/// The won level.
	/// </summary>
	private GameObject wonLevel;
	
	public virtual void Start()
	{
		// Start must run before any trigger, since both win paths use wonLevel.
		wonLevel = GameObject.Find("Won_LevelPlane");
		wonLevel.renderer.enabled = false;
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (FPSWalker.grounded && other.gameObject.tag == "Player")
		{
			FPSWalker.inTutLevel = false;
			
			UnityEngine.Object.Destroy(other.gameObject);
			// Destroy takes effect at the end of the frame, so the message still reaches the
			// player; RequireReceiver logs an error if nothing handles AddScore.
			other.gameObject.SendMessage("AddScore", SendMessageOptions.RequireReceiver);
			
			wonLevel.transform.rotation = Quaternion.identity;
			wonLevel.renderer.enabled = true;
			if (PlayerPrefs.GetInt("sound") == 1)
			{
				audio.Play();
			}
			// The 2 second pause lets the win plane and sound show before the next level loads.
			yield return new WaitForSeconds(2);
			Application.LoadLevel(levelToLoad);
		}
	}
	
	public virtual IEnumerator OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			startTime = Time.time;
			// startTime holds Time.time as an object, so the comparison goes through the Boo
			// runtime; a player inside at 3.5 seconds does nothing, at 4.0 seconds wins if
			// grounded.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", startTime, 4f)) && FPSWalker.grounded)
			{
				ResetTimer();
				UnityEngine.Object.Destroy(other.gameObject);
				other.gameObject.SendMessage("AddScore", SendMessageOptions.RequireReceiver);
				
				wonLevel.transform.rotation = Quaternion.identity;
				wonLevel.renderer.enabled = true;
				if (PlayerPrefs.GetInt("sound") == 1)
				{
					audio.Play();
				}
				yield return new WaitForSeconds(2);
				Application.LoadLevel(levelToLoad);
			}
		}
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			ResetTimer();
		}
	}
	
	public virtual void ResetTimer()
	{
	}
}
