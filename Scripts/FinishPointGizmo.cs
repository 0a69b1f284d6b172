/*
 * Draws a finish-point icon at the object's position in the Scene view.
 */
using UnityEngine;

[System.Serializable]
public class FinishPointGizmo:MonoBehaviour
{
    public virtual  void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position, "Gizmo_FinishPoint.tif");
    }
}
