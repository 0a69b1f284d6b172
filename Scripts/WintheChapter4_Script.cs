/*
 * Finishes a chapter when a grounded player enters this trigger, or stays in it once game time
 * reaches four seconds. Unless chapterReached is above 4, it records chapter 5 under the current
 * save slot and copies FPSWalker's score and lives there too. It then removes the player, faces
 * the Won_ChapterPlane object forward, shows it, and after two seconds loads levelToLoad. Start
 * must find and hide that plane before either trigger path can use it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WintheChapter4_Script : MonoBehaviour
{
    private GameObject wonChapter;
    /// <summary>
    /// Boxed as object, so the comparison with 4 in OnTriggerStay is resolved at run time.
    /// </summary>
    private object startTime;
    public string levelToLoad;
    /// <summary>
    /// The saved values are written only when this is 4 or lower. With a value of 5, for example,
    /// the level still changes but the save is left as it was.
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
            if (chapterReached <= 4) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 5);
            other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                audio.Play();
            }

            if (chapterReached <= 4)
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

    public virtual IEnumerator OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            startTime = Time.time;
            // Time.time counts from game start, so after the first four seconds of play this is
            // true on every stay call. A grounded player who lingers in the trigger therefore wins
            // without entering it again.
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", startTime, 4f)) && FPSWalker.grounded)
            {
                ResetTimer();
                if (chapterReached <= 4) PlayerPrefs.SetInt("Player SavedChapter" + SaveID_Maneger.currentSaveID, 5);
                other.gameObject.SendMessage("AddChapterUnlockScore", SendMessageOptions.DontRequireReceiver);
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    audio.Play();
                }

                if (chapterReached <= 4)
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
