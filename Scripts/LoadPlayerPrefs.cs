/*
 * On Awake, loads the score, lives and riddle count stored under the current save ID into
 * FPSWalker's static fields. Each field keeps its current value when its key is absent.
 */
using UnityEngine;

[System.Serializable]
public class LoadPlayerPrefs : MonoBehaviour
{
	public virtual void Awake ()
	{
		FPSWalker.playerScore = PlayerPrefs.GetInt("Player Score" + SaveID_Maneger.currentSaveID, FPSWalker.playerScore);

		FPSWalker.playerLives = PlayerPrefs.GetInt("Player Lives" + SaveID_Maneger.currentSaveID, FPSWalker.playerLives);
		
		FPSWalker.playerRiddle = PlayerPrefs.GetInt("Player Riddles" + SaveID_Maneger.currentSaveID, FPSWalker.playerRiddle);
	}
}
