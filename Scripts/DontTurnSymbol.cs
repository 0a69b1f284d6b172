/*
 * Every physics step forces the object's forward axis to point world-up.
 */
using UnityEngine;

[System.Serializable]
public class DontTurnSymbol:MonoBehaviour
{
    public virtual  void FixedUpdate()
    {
        transform.forward = Vector3.up;
    }
}
