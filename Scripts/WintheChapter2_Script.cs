/*
 * Finishes chapter two when the player reaches this trigger. It saves the slot's chapter, score
 * and lives in PlayerPrefs, then removes the player and shows the "Won_ChapterPlane" object that
 * Start hid. Two seconds later it loads levelToLoad. Entry finishes at once if the player is
 * grounded, and OnTriggerStay repeats the same finish; leaving the trigger calls ResetTimer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WintheChapter2_Script : MonoBehaviour
{
	private GameObject wonChapter;
	/// <summary>
	/// Boxed float set each stay frame and reset to a boxed int 0.
	/// </summary>
	private System.Object startTime;
	public string levelToLoad;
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
			// Raises the save to chapter 3 only from chapter 2 or below. With chapterReached 4,
			// nothing is written, but the sound, removal and level load still happen.
			if (chapterReached <= 2) PlayerPrefs.SetInt ("Player SavedChapter" + SaveID_Maneger.currentSaveID, 3);
			// DontRequireReceiver means no error is raised if nothing on the player handles
			// AddChapterUnlockScore.
			other.gameObject.SendMessage ("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);

		 	// A missing "sound" key reads as 0, so the clip plays only after it has been set to 1.
		 	if (PlayerPrefs.GetInt("sound") == 1)
				audio.Play ();
				
			if (chapterReached <= 2)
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
	
	public IEnumerator OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			startTime = Time.time;
			
			// Compares absolute game time with 4, not the time spent inside the trigger.
			if ((float)startTime >= 4 && FPSWalker.grounded)
			{
				ResetTimer ();
				
				if (chapterReached <= 2) PlayerPrefs.SetInt ("Player SavedChapter" + SaveID_Maneger.currentSaveID, 3);
				other.gameObject.SendMessage ("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);

			 	if (PlayerPrefs.GetInt("sound") == 1)
					audio.Play ();
						
				if (chapterReached <= 2)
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
