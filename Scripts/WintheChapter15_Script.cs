/*
 * Ends the chapter when the grounded player enters or stays in this trigger. It saves progress for
 * the current save slot, awards the unlock score, removes the player, shows the hidden
 * "Won_ChapterPlane" and loads levelToLoad two seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WintheChapter15_Script : MonoBehaviour
{
	private float startTime ;
	private GameObject wonChapter;
	public string levelToLoad = "";
	public int chapterReached;
	public virtual void  Start (){
		wonChapter = GameObject.Find("Won_ChapterPlane");
		wonChapter.renderer.enabled = false;
	}

	public virtual IEnumerator  OnTriggerEnter ( Collider other  ){
		if(FPSWalker.grounded && other.gameObject.tag == "Player"){
			// The value 16 is written as the saved chapter once this chapter is won, unless a later one is saved.
			if(chapterReached <= 15) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 16);
			// SendMessage runs AddChapterUnlockScore before the score is saved below, so the saved
			// score already includes the 5000 bonus.
			other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
			if(PlayerPrefs.GetInt("sound") == 1){
			audio.Play();
			}
			// Score and lives are saved only when the stored chapter is 15 or lower, the same
			// condition as the chapter write.
			if(chapterReached <= 15){
			PlayerPrefs.SetInt("Player Score" + SaveID_Maneger.currentSaveID, FPSWalker.playerScore);
			PlayerPrefs.SetInt("Player Lives" + SaveID_Maneger.currentSaveID, FPSWalker.playerLives);
			
			}
			Destroy(other.gameObject);
			wonChapter.transform.rotation = Quaternion.identity;
			wonChapter.renderer.enabled = true;
			
			yield return new WaitForSeconds (2);
			Application.LoadLevel(levelToLoad);
		}
	}

	public virtual IEnumerator  OnTriggerStay ( Collider other  ){
		if(other.gameObject.tag == "Player"){
			// startTime takes the current game time rather than time spent in the trigger, so the
			// check passes whenever at least four seconds have passed since the game started and
			// the player is grounded.
			startTime = Time.time;
			if(startTime >= 4 && FPSWalker.grounded){
				ResetTimer();
				if(chapterReached <= 15) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 16);
				other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
				if(PlayerPrefs.GetInt("sound") == 1){
				audio.Play();
				}
				if(chapterReached <= 15){
				PlayerPrefs.SetInt("Player Score" + SaveID_Maneger.currentSaveID, FPSWalker.playerScore);
				PlayerPrefs.SetInt("Player Lives" + SaveID_Maneger.currentSaveID, FPSWalker.playerLives);
				
				}
				Destroy(other.gameObject);
				wonChapter.transform.rotation = Quaternion.identity;
				wonChapter.renderer.enabled = true;
				
				yield return new WaitForSeconds (2);
				Application.LoadLevel(levelToLoad);
			}
		}
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
		if(other.gameObject.tag == "Player"){
			ResetTimer();
		}
	}
	public virtual void ResetTimer (){
		startTime = 0 ;
	}

	public virtual void Main (){
		// Reads the saved chapter for the current slot into chapterReached; GetInt gives 0 when
		// nothing is saved, which passes the 15-or-lower checks.
		chapterReached = PlayerPrefs.GetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID);
	}
}
