/*
 * One second after Awake, and again one second after each OnDeath call, moves this object to
 * spawnPoint's position.
 */
using System.Collections;

using UnityEngine;

[System.Serializable]
public class Spawn_Script : MonoBehaviour
{
	public Transform spawnPoint;

	public virtual void Awake ()
	{
		StartCoroutine (Spawn());
	}

	public virtual IEnumerator Spawn ()
	{
		yield return new WaitForSeconds (1f);

		transform.position = spawnPoint.position;
	}

	public virtual void OnDeath()
	{
		StartCoroutine(Spawn());
	}

}
