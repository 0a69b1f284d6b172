/*
 * Moves this object back and forth between two target objects on a cosine curve every physics
 * step, and parents whatever collides with it so that object rides along. On contact it also sets
 * FPSWalker.grounded and, if movement or rotate input is active in that frame, detaches the rider
 * after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Platform mover.
/// </summary>
[System.Serializable]
public class PlatformMover : MonoBehaviour
{
	/// <summary>
	/// The target a.
	/// </summary>
	public GameObject targetA;
	
	/// <summary>
	/// The target b.
	/// </summary>
	public GameObject targetB;
	
	/// <summary>
	/// The speed.
	/// </summary>
	public float speed;
	
	public PlatformMover()
	{
		speed = 0.1f;
	}
	
	public virtual void FixedUpdate()
	{
		// s runs from 0 to 1: at Time.time 0, cos 0 is 1, so s is 1 and the platform sits on
		// targetA; with speed 0.1 one full cycle takes 10 seconds, reaching targetB at 5 seconds.
		float s = Mathf.Cos(Time.time * speed * 2 * Mathf.PI) / 2 + 0.5f;
		transform.position = (targetA.transform.position * s) + (targetB.transform.position * (1 - s));
	}
	
	public virtual IEnumerator OnCollisionEnter(Collision other)
	{
		FPSWalker.grounded = true;
		Transform playerTransform = other.transform;
		// As a child, the rider inherits the platform's movement.
		playerTransform.parent = transform;
		// Input is checked only once, in the frame the contact begins.
		if (Input.GetAxis("Move Ball") != 0)
		{
			yield return new WaitForSeconds(0.2f);
			playerTransform.parent = null;
		}
		if (Input.GetButtonDown("Rotate Left"))
		{
			yield return new WaitForSeconds(0.2f);
			playerTransform.parent = null;
		}
		if (Input.GetButtonDown("Rotate Right"))
		{
			yield return new WaitForSeconds(0.2f);
			playerTransform.parent = null;
		}
		yield break;
	}
	
	public virtual IEnumerator OnCollisionExit(Collision other)
	{
		Transform playerTransform = other.transform;
		playerTransform.parent = transform;
		playerTransform.parent = null;
		yield return new WaitForSeconds(0.2f);
		yield break;
	}
}
