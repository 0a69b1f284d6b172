/*
 * Health pickup trigger: a grounded Player entering it, or staying inside once Time.time reaches 4
 * seconds, destroys the pickup and sends AddPlayerLive to the player. Leaving the trigger resets
 * the stored time.
 */
using UnityEngine;

[System.Serializable]
public class HealthDestroy_Script : MonoBehaviour
{
	private object startTime;

	public virtual void OnTriggerEnter ( Collider other)
	{
		if (FPSWalker.grounded && other.gameObject.tag == "Player")
		{
			Destroy(gameObject);
			other.gameObject.SendMessage("AddPlayerLive", SendMessageOptions.RequireReceiver);
		}
	}

	public virtual void OnTriggerStay ( Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// Time.time counts seconds since the game started, so it is not reset by entering the
			// trigger.
			startTime = Time.time;

			if ((float)startTime >= 4f && FPSWalker.grounded)
			{
				ResetTimer();

				Destroy(gameObject);

				other.gameObject.SendMessage("AddPlayerLive", SendMessageOptions.RequireReceiver);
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
