/*
 * Ends chapter 8 once the player is grounded and in this trigger. When chapterReached is 8 or
 * lower, chapter 9, the score and the lives are written to PlayerPrefs for
 * SaveID_Maneger.currentSaveID. The player is then destroyed, Won_ChapterPlane is shown and
 * levelToLoad loads after two seconds. Start must run first, since both trigger coroutines use the
 * wonChapter object it finds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class WintheChapter8_Script : MonoBehaviour
{
    private GameObject wonChapter;
    private object startTime;

    public string levelToLoad;
    public int chapterReached;

    public virtual void Start()
    {
        wonChapter = GameObject.Find("Won_ChapterPlane");
        wonChapter.renderer.enabled = false;
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (FPSWalker.grounded && other.gameObject.tag == "Player")
        {
            // A chapterReached of 8 writes 9; a value of 9 or more skips this write and the score
            // and lives writes below.
            if (chapterReached <= 8) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 9);
            
            // DontRequireReceiver lets the message pass without error when the player has no
            // AddChapterUnlockScore handler.
            other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
            if (PlayerPrefs.GetInt("sound") == 1) audio.Play();
            if (chapterReached <= 8)
            {
                PlayerPrefs.SetInt("Player Score" + SaveID_Maneger.currentSaveID, FPSWalker.playerScore);
                PlayerPrefs.SetInt("Player Lives" + SaveID_Maneger.currentSaveID, FPSWalker.playerLives);
            }
            // Destroy removes only the player, so this component keeps running the coroutine
            // through the wait below.
            Destroy(other.gameObject);
            wonChapter.transform.rotation = Quaternion.identity;
            wonChapter.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            Application.LoadLevel(levelToLoad);
        }
    }

    public virtual System.Collections.IEnumerator OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            startTime = Time.time;
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", startTime, 4f)) && FPSWalker.grounded)
            {
                ResetTimer();
                if (chapterReached <= 8) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 9);
                
                other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
                if (PlayerPrefs.GetInt("sound") == 1) audio.Play();
                if (chapterReached <= 8)
                {
                    PlayerPrefs.SetInt("Player Score" + SaveID_Maneger.currentSaveID, FPSWalker.playerScore);
                    PlayerPrefs.SetInt("Player Lives" + SaveID_Maneger.currentSaveID, FPSWalker.playerLives);
                }
                Destroy(other.gameObject);
                wonChapter.transform.rotation = Quaternion.identity;
                wonChapter.renderer.enabled = true;
                yield return new WaitForSeconds(2);
                Application.LoadLevel(levelToLoad);
            }
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Leaving the trigger sets startTime back to 0, the same value ResetTimer stores
            // before a win that comes from staying in the trigger.
            ResetTimer();
        }
    }

    public virtual void ResetTimer()
    {
        startTime = 0;
    }

    public virtual void Main()
    {
        // Reads the current slot's saved chapter; a missing key gives 0.
        chapterReached = PlayerPrefs.GetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID);
    }
}
