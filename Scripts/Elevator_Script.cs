/*
 * Every frame, aims this object's local x-axis straight up in world space.
 */
using UnityEngine;

[System.Serializable]
public class Elevator_Script : MonoBehaviour
{
	public virtual void  Update (){
		transform.right = Vector3.up ;
	}

	public virtual void Main (){
	}
}
