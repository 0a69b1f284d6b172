/*
 * When a collider tagged Player enters this trigger, it sends life-loss, score-penalty and death
 * messages to that object, then tells the Container object to rotate.
 */
using UnityEngine;

[System.Serializable]
public class DeathTrigger:MonoBehaviour
{
    public virtual  void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // DontRequireReceiver lets each message pass silently if no script on the player
            // defines that method.
            other.gameObject.SendMessage("LostPlayerLive", SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("NegScore", SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("OnDeath", SendMessageOptions.DontRequireReceiver);
            // The leading slash limits the search to a root-level object named Container.
            GameObject container = GameObject.Find("/Container");
            container.gameObject.SendMessage("RotateCube", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual  void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position, "Skull And Crossbones Icon.tif");
    }
}
