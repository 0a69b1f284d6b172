/*
 * Spins the object 0.1 degrees per frame about its own Y axis.
 */
using UnityEngine;

[System.Serializable]
public class RotateFinishpoint : MonoBehaviour
{
	public virtual void Update ()
	{
		transform.Rotate(0, 0.1f, 0, Space.Self);
	}

}
