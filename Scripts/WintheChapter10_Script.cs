/*
 * Ends chapter 10 when a grounded object tagged "Player" touches this trigger. It stores chapter
 * 11, the score and the lives for the current save slot, shows the Won_ChapterPlane object,
 * destroys the player and loads levelToLoad after two seconds. OnTriggerEnter and OnTriggerStay
 * run this same sequence as coroutines. startTime is shared by OnTriggerStay, ResetTimer and
 * OnTriggerExit.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class WintheChapter10_Script : MonoBehaviour
{
    private object startTime;
    private GameObject wonChapter;

    public string levelToLoad;
    public int chapterReached;

    public virtual void Start()
    {
        // GameObject.Find returns null if no active object has this name, and the next line then
        // throws.
        wonChapter = GameObject.Find("Won_ChapterPlane");
        wonChapter.renderer.enabled = false;
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (FPSWalker.grounded && other.gameObject.tag == "Player")
        {
            // With save slot 2 the key is "Player SavedChapter2"; a chapterReached of 12 leaves
            // the stored value unchanged.
            if (chapterReached <= 10) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 11);
            
            // SendMessage runs its receiver at once, so any change it makes to
            // FPSWalker.playerScore is in place before the score is saved below.
            other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
            if (PlayerPrefs.GetInt("sound") == 1) audio.Play();
            // Chapter 11, score and lives are stored only if chapterReached is 10 or lower.
            if (chapterReached <= 10)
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
            // startTime is typed object, so this comparison with 4 goes through the Boo runtime's
            // operator dispatch.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", startTime, 4f)) && FPSWalker.grounded)
            {
                ResetTimer();
                if (chapterReached <= 10) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 11);
                
                other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
                if (PlayerPrefs.GetInt("sound") == 1) audio.Play();
                if (chapterReached <= 10)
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
        // GetInt returns 0 for a slot with no saved chapter, and 0 passes every chapterReached <=
        // 10 check above.
        chapterReached = PlayerPrefs.GetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID);
    }
}
