/*
 * Ends chapter 9 when a grounded player touches this trigger, either on entry or while staying
 * inside. For a chapterReached of 9 or lower it stores chapter 10, the score and the lives for the
 * current save slot. It then plays the sound, removes the player, shows Won_ChapterPlane and loads
 * levelToLoad after two seconds. Start hides that plane first and keeps it in wonChapter for these
 * win steps.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class WintheChapter9_Script : MonoBehaviour
{
    private object startTime;
    private GameObject wonChapter;

    public string levelToLoad;
    public int chapterReached;

    public virtual void Start()
    {
        // Finds only an active object named Won_ChapterPlane; if there is none, the renderer
        // access on the next line throws.
        wonChapter = GameObject.Find("Won_ChapterPlane");
        wonChapter.renderer.enabled = false;
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (FPSWalker.grounded && other.gameObject.tag == "Player")
        {
            // Saves chapter 10 for the current slot unless chapterReached is already higher.
            if (chapterReached <= 9) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 10);
            
            // The unlock message runs before the score is saved, so any score change made by its
            // receiver is included.
            other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
            if (PlayerPrefs.GetInt("sound") == 1) audio.Play();
            if (chapterReached <= 9)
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

    public virtual System.Collections.IEnumerator OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            startTime = Time.time;
            // Because startTime is an object, the >= test against 4 is evaluated by Boo's
            // RuntimeServices and turned into a bool with ToBool.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", startTime, 4f)) && FPSWalker.grounded)
            {
                ResetTimer();
                if (chapterReached <= 9) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 10);
                
                other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
                if (PlayerPrefs.GetInt("sound") == 1) audio.Play();
                if (chapterReached <= 9)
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
            ResetTimer();
        }
    }

    public virtual void ResetTimer()
    {
        startTime = 0;
    }

    public virtual void Main()
    {
        // chapterReached is read from the slot's saved chapter, or 0 if there is none, so a fresh
        // slot passes the chapterReached <= 9 checks.
        chapterReached = PlayerPrefs.GetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID);
    }
}
