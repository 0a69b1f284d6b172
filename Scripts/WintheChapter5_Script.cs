/*
 * Finishes chapter five when the player reaches this trigger. It saves the slot's chapter, score
 * and lives in PlayerPrefs, then removes the player and shows the "Won_ChapterPlane" object that
 * Start hid. Two seconds later it loads levelToLoad. Entry finishes at once if the player is
 * grounded, and OnTriggerStay repeats the same finish; leaving the trigger calls ResetTimer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WintheChapter5_Script : MonoBehaviour
{
	private GameObject wonChapter;
	private System.Object startTime;
	public string levelToLoad;
	/// <summary>
	/// This is the saved chapter read by Main for the slot in SaveID_Maneger.currentSaveID, and it
	/// is 0 if nothing is saved.
	/// </summary>
	public int chapterReached;
	
	public void Start ()
	{
		wonChapter = GameObject.Find("Won_ChapterPlane");
		wonChapter.renderer.enabled = false;
	}
	
	public IEnumerator OnTriggerEnter (Collider other)
	{
		if (FPSWalker.grounded && other.gameObject.tag == "Player")	
		{
			// Writes chapter 6 only while chapterReached is 5 or lower, so a save already past
			// chapter five keeps its chapter, score and lives.
			if (chapterReached <= 5) PlayerPrefs.SetInt ("Player SavedChapter" + SaveID_Maneger.currentSaveID, 6);
			other.gameObject.SendMessage ("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);

		 	if (PlayerPrefs.GetInt("sound") == 1)
				audio.Play ();
				
			if (chapterReached <= 5)
			{
				PlayerPrefs.SetInt ("Player Score" + SaveID_Maneger.currentSaveID, FPSWalker.playerScore);
				PlayerPrefs.SetInt ("Player Lives" + SaveID_Maneger.currentSaveID, FPSWalker.playerLives);
			}
			
			// The player is removed before the wait, and the won plane is reset to identity
			// rotation and shown.
			Destroy (other.gameObject);
			
			wonChapter.transform.rotation = Quaternion.identity;
			wonChapter.renderer.enabled = true;
						
			// Unity runs this IEnumerator message as a coroutine. The wait is in scaled time, so a
			// timeScale of 0 would hold the level load.
			yield return new WaitForSeconds (2);
			
			Application.LoadLevel(levelToLoad);
		}
	}
	
	public IEnumerator OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			startTime = Time.time;
			
			// Time.time is stored and then compared with 4, so any grounded frame after four
			// seconds of game time finishes the chapter.
			if ((float)startTime >= 4 && FPSWalker.grounded)
			{
				ResetTimer ();
				
				if (chapterReached <= 5) PlayerPrefs.SetInt ("Player SavedChapter" + SaveID_Maneger.currentSaveID, 6);
				other.gameObject.SendMessage ("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);

			 	if (PlayerPrefs.GetInt("sound") == 1)
					audio.Play ();
						
				if (chapterReached <= 5)
				{
					PlayerPrefs.SetInt ("Player Score" + SaveID_Maneger.currentSaveID, FPSWalker.playerScore);
					PlayerPrefs.SetInt ("Player Lives" + SaveID_Maneger.currentSaveID, FPSWalker.playerLives);
				}
				
				Destroy (other.gameObject);
				
				wonChapter.transform.rotation = Quaternion.identity;
				wonChapter.renderer.enabled = true;
							
				yield return new WaitForSeconds (2);
				
				Application.LoadLevel(levelToLoad);
			}
		}
	}
	
	public void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{	
			ResetTimer ();
		}
	}
	
	public void ResetTimer ()
	{
		startTime = 0;
	}
	
	public void Main ()
	{
		chapterReached = PlayerPrefs.GetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID);
	}
}
