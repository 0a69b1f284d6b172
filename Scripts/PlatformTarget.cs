using UnityEngine;

/// <summary>
/// Platform target.
/// </summary>
[System.Serializable]
public class PlatformTarget : MonoBehaviour
{
	/// <summary>
	/// Raises the draw gizmos event.
	/// </summary>
	public virtual void OnDrawGizmos()
	{
		// Unity looks up the icon file in the project's Gizmos folder; the icon shows in the
		// editor only.
		Gizmos.DrawIcon(transform.position, "platformIcon.tif");
	}
}
