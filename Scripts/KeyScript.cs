/*
 * Key pickup trigger: a grounded Player entering it, or staying inside once Time.time reaches 4
 * seconds, destroys both the key and its keyShield object. The door sound is played through the
 * player only when the "sound" preference is 1.
 */
using UnityEngine;

[System.Serializable]
public class KeyScript : MonoBehaviour
{
	public GameObject keyShield;

	private object startTime;

	public virtual void OnTriggerEnter ( Collider other)
	{
		if (FPSWalker.grounded && other.gameObject.tag == "Player")
		{
			// GetInt returns 0 for a missing key, so the sound stays off until the preference is
			// stored as 1.
			if (PlayerPrefs.GetInt("sound") == 1)
			{
				other.gameObject.SendMessage("PlayDoorSound", SendMessageOptions.RequireReceiver);
			}

			Destroy(gameObject);

			Destroy(keyShield);
		}
	}

	public virtual void OnTriggerStay ( Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			startTime = Time.time;

			if ((float)startTime >= 4f && FPSWalker.grounded)
			{
				if (PlayerPrefs.GetInt("sound") == 1)
				{
					other.gameObject.SendMessage("PlayDoorSound", SendMessageOptions.RequireReceiver);
				}

				ResetTimer();

				Destroy(gameObject);

				Destroy(keyShield);
			}
		}
	}

	public virtual void OnTriggerExit ( Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			ResetTimer();
		}
	}

	public virtual void ResetTimer ()
	{
		startTime = 0.0f;
	}

}
