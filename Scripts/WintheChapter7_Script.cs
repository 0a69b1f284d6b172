/*
 * Ends chapter 7 when a grounded player enters or stays in this trigger. If chapterReached is 7 or
 * lower, it saves chapter 8, the score and the lives under the current save slot. It then plays
 * the sound, destroys the player, shows Won_ChapterPlane and loads levelToLoad two seconds later.
 * Both trigger handlers run the same steps, and ResetTimer clears the object-typed startTime on
 * exit and before a win that comes from staying in the trigger.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class WintheChapter7_Script : MonoBehaviour
{
    private GameObject wonChapter;
    private object startTime;

    public string levelToLoad;
    public int chapterReached;

    public virtual void Start()
    {
        wonChapter = GameObject.Find("Won_ChapterPlane");
        // The plane stays hidden until a win turns its renderer back on.
        wonChapter.renderer.enabled = false;
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (FPSWalker.grounded && other.gameObject.tag == "Player")
        {
            if (chapterReached <= 7) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 8);
            
            other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
            // audio is this object's AudioSource; GetInt yields 0 for a missing "sound" key, so
            // nothing plays until that key is 1.
            if (PlayerPrefs.GetInt("sound") == 1) audio.Play();
            if (chapterReached <= 7)
            {
                // Score and lives are read from FPSWalker's static fields before Destroy removes
                // the player below.
                PlayerPrefs.SetInt("Player Score" + SaveID_Maneger.currentSaveID, FPSWalker.playerScore);
                PlayerPrefs.SetInt("Player Lives" + SaveID_Maneger.currentSaveID, FPSWalker.playerLives);
            }
            Destroy(other.gameObject);
            wonChapter.transform.rotation = Quaternion.identity;
            wonChapter.renderer.enabled = true;
            // WaitForSeconds uses scaled time, so a time scale of 0 holds back the level load.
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
                if (chapterReached <= 7) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 8);
                
                other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
                if (PlayerPrefs.GetInt("sound") == 1) audio.Play();
                if (chapterReached <= 7)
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
        // With no saved chapter GetInt returns 0, so chapterReached becomes 0 and the saves above
        // run.
        chapterReached = PlayerPrefs.GetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID);
    }
}
