using UnityEngine;

/// <summary>
/// Portal_ script.
/// </summary>
[System.Serializable]
public class Portal_Script : MonoBehaviour
{
	/// <summary>
	/// The portal end point.
	/// </summary>
	public Transform portalEndPoint;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// A missing "sound" key reads as 0, so the sound stays off until it is set to 1.
			if (PlayerPrefs.GetInt("sound") == 1)
			{
			  audio.Play();
			}
			// Only the position moves; rotation and the rigidbody's velocity are kept.
			other.transform.position = portalEndPoint.position;
		}
	}
}
