/*
 * Destroys this object, or its parent, when it meets a collider on one of the layers in
 * layercollision, first sending the static S_Destroy event if EventString is set. UseTrigger picks
 * trigger contacts over physical collisions, and UseTriggerExit picks trigger exit over entry.
 * Only one of the three callbacks acts for any combination of the two flags.
 */
using UnityEngine;

public class DestroyOnCollisionS : MonoBehaviour
{
    public bool UseTrigger;
    public bool UseTriggerExit;
    public LayerMask layercollision;
    public string EventString;
    public bool DestroyParent;
    private bool alreadyindestroy;

    public delegate void S_SDestroyCollision(Transform t, string s);

    public static event S_SDestroyCollision S_Destroy;

    private void OnCollisionEnter(Collision c)
    {
        if (UseTrigger)
        {
            return;
        }
        DestroyC(c.collider);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!UseTrigger)
        {
            return;
        }
        if (UseTriggerExit)
        {
            return;
        }
        DestroyC(other);
    }

    private void OnTriggerExit(Collider other)
    {
        if (!UseTrigger)
        {
            return;
        }
        if (!UseTriggerExit)
        {
            return;
        }
        DestroyC(other);
    }

    private void DestroyC(Collider other)
    {
        // Unity runs Destroy only after the current update, so more contacts can still arrive this
        // frame, and this flag makes the first one final.
        if (alreadyindestroy)
        {
            return;
        }
        // Layer test against the mask; e.g. layer 8 checks bit 1<<8 = 256.
        if ((layercollision & (1 << other.gameObject.layer)) == 0)
        {
            return;
        }
        // An empty EventString suppresses the event, but the object is still destroyed.
        if (S_Destroy != null && EventString != string.Empty)
        {
            S_Destroy(transform, EventString);
        }
        alreadyindestroy = true;
        if (DestroyParent)
        {
            Destroy(transform.parent.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
