/*
 * Draws a spawn-point icon at the object's position in the Scene view.
 */
using UnityEngine;

[System.Serializable]
public class SpawnPointGizmo:MonoBehaviour
{
    public virtual  void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position, "Gizmo_SpawnPoint.tif");
    }
}
