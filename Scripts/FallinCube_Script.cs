/*
 * Holds this object still until the player enters its trigger, then after one second lets it fall
 * under gravity and destroys it two seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FallinCube_Script : MonoBehaviour
{
	public virtual void  Awake (){
		rigidbody.isKinematic = true;
		rigidbody.useGravity = false;
	}
	public virtual IEnumerator OnTriggerEnter ( Collider other  ){
		if(other.gameObject.tag == "Player"){
			yield return new WaitForSeconds(1);
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
			yield return new WaitForSeconds(2);
			Destroy(gameObject);
		}
	}

	public virtual void Main (){
	}
}
