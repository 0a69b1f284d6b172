using System.Collections;

using UnityEngine;

[System.Serializable]
public class MusicScript : MonoBehaviour
{
	public AudioClip myClip1;
	public AudioClip myClip2;
	public static bool musicIsPlaying;

	public virtual void Awake ()
	{
		DontDestroyOnLoad(gameObject);

		// The static flag stops another copy in a reloaded scene from starting a second playlist;
		// that copy is removed, so copies don't pile up across loads.
		if (musicIsPlaying == false)
		{
			StartCoroutine(Jukebox());
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public virtual void PlayAgain ()
	{
		StartCoroutine(Jukebox());
	}

	public virtual IEnumerator Jukebox ()
	{
		MusicScript.musicIsPlaying = true;

		// If "music" is not 1, the coroutine ends, yet musicIsPlaying stays true.
		if (PlayerPrefs.GetInt("music") == 1)
		{
			audio.clip = myClip1;
			audio.Play();
			yield return new WaitForSeconds (audio.clip.length);
			yield return new WaitForSeconds (0.1f);
			audio.clip = myClip2;
			audio.Play();
			yield return new WaitForSeconds (audio.clip.length);
			yield return new WaitForSeconds (0.1f);
			// Loops by starting a fresh coroutine, alternating both tracks with 0.1 s gaps.
			PlayAgain();
		}
	}

}
