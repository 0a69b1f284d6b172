/*
 * Touching this trigger while grounded resets the shared player lives to 3 and the score to 0.
 */
using UnityEngine;

[System.Serializable]
public class KillTutPoints : MonoBehaviour
{
	public virtual void OnTriggerEnter ( Collider other)
	{
		if (FPSWalker.grounded && other.gameObject.tag == "Player")
		{
			FPSWalker.playerLives = 3;

			FPSWalker.playerScore = 0;
		}
	}

}
