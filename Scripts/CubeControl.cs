/*
 * Turns this object 90 degrees about its z-axis on the rotate buttons, only while the player is
 * grounded and not paused, carrying the "Sphere" object through each turn.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CubeControl : MonoBehaviour
{
	public float reloadTime = 0.3f;
	private float nextTurnTime ;
	public virtual void  Update (){
		if(FPSWalker.grounded && !FPSWalker.pauseMenu){
			// A press is ignored until reloadTime seconds have passed since the last turn, so both
			// buttons cannot turn the cube in the same frame.
			if(Input.GetButtonDown("Rotate Left") && !(Time.time <= nextTurnTime)){
				nextTurnTime = Time.time + reloadTime;
				// StartCoroutine runs ParentPlayer up to its yield at once, so the sphere is
				// already a child when the Rotate below turns it.
				StartCoroutine(ParentPlayer());
				transform.Rotate (0,0,90);
			}
			
			if(Input.GetButtonDown("Rotate Right") && !(Time.time <= nextTurnTime)){
				nextTurnTime = Time.time + reloadTime;
				StartCoroutine(ParentPlayer());
				transform.Rotate (0,0,-90);
			}
		}
	}

	public virtual IEnumerator ParentPlayer (){
		GameObject sphere = GameObject.Find("Sphere");
		sphere.transform.parent = transform;
		yield return new WaitForSeconds (0);
		sphere.transform.rotation = Quaternion.identity;
		sphere.transform.parent = null;
	}

	public virtual void  RotateCube (){
		transform.rotation = Quaternion.identity;
	}

	public virtual void Main (){
	}
}
