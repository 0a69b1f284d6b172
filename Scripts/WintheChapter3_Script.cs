/*
 * Ends a chapter when the player reaches this trigger volume. It saves chapter 4 to the current
 * save slot along with score and lives (skipped when chapterReached is above 3), destroys the
 * player, shows the Won_ChapterPlane object and loads levelToLoad two seconds later. The win runs
 * from OnTriggerEnter when the player is grounded, or from OnTriggerStay once game time reaches
 * four seconds. Both paths run the same steps in the same order. Start must run first, because it
 * finds and hides the plane that both paths later show.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WintheChapter3_Script : MonoBehaviour
{
    /// <summary>
    /// Held as object, so the four-second test in OnTriggerStay goes through a runtime operator
    /// call rather than a plain float comparison.
    /// </summary>
    private object startTime;
    private GameObject wonChapter;
    public string levelToLoad;
    /// <summary>
    /// When this is above 3, the win sequence still plays but leaves the stored chapter, score and
    /// lives untouched.
    /// </summary>
    public int chapterReached;

    public virtual void Start()
    {
        wonChapter = GameObject.Find("Won_ChapterPlane");
        wonChapter.renderer.enabled = false;
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (FPSWalker.grounded && other.gameObject.tag == "Player")
        {
            if (chapterReached <= 3) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 4);
            other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                audio.Play();
            }

            if (chapterReached <= 3)
            {
                PlayerPrefs.SetInt("Player Score" + SaveID_Maneger.currentSaveID, FPSWalker.playerScore);
                PlayerPrefs.SetInt("Player Lives" + SaveID_Maneger.currentSaveID, FPSWalker.playerLives);
            }

            // The player object is removed before the two-second wait, so the scene runs until the
            // level switch with no player in it.
            UnityEngine.Object.Destroy(other.gameObject);
            wonChapter.transform.rotation = Quaternion.identity;
            wonChapter.renderer.enabled = true;
            yield return new WaitForSeconds(2f);
            Application.LoadLevel(levelToLoad);
        }
    }

    public virtual IEnumerator OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            startTime = Time.time;
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", startTime, 4f)) && FPSWalker.grounded)
            {
                ResetTimer();
                if (chapterReached <= 3) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 4);
                other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    audio.Play();
                }

                if (chapterReached <= 3)
                {
                    PlayerPrefs.SetInt("Player Score" + SaveID_Maneger.currentSaveID, FPSWalker.playerScore);
                    PlayerPrefs.SetInt("Player Lives" + SaveID_Maneger.currentSaveID, FPSWalker.playerLives);
                }

                UnityEngine.Object.Destroy(other.gameObject);
                wonChapter.transform.rotation = Quaternion.identity;
                wonChapter.renderer.enabled = true;
                yield return new WaitForSeconds(2f);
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

    public virtual void Main()
    {
        chapterReached = PlayerPrefs.GetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID);
    }
}
