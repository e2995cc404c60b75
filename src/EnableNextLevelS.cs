/*
 * Streams level segments along z. Entering this segment's trigger creates clones of the next and
 * previous segment prefabs once, and places them ZDelta ahead and behind under the same parent.
 * Used counts the entries into this segment plus those into its neighbours. Exits lower the counts
 * and destroy any segment, this one included, whose count reaches zero.
 */
using UnityEngine;

public class EnableNextLevelS : MonoBehaviour
{
    public int Level;
    public EnableNextLevelS NextLevel;
    public EnableNextLevelS PreviousLevel;
    private EnableNextLevelS INextLevel;
    private EnableNextLevelS IPreviousLevel;
    public int Used;
    public bool InLevel;
    public float ZDelta = 1000f;

    private void OnTriggerEnter(Collider other)
    {
        Used++;
        if (NextLevel != null)
        {
            if (INextLevel == null)
            {
                GameObject clone = Object.Instantiate(NextLevel.gameObject);
                clone.name = NextLevel.name;
                INextLevel = clone.GetComponent<EnableNextLevelS>();
                // This back-link lets the clone, when it is entered, reuse this segment as its
                // previous neighbour instead of cloning another.
                INextLevel.IPreviousLevel = this;
            }
            // The clone is re-parented and moved on every entry, not only when it is created.
            INextLevel.transform.parent = transform.parent;
            Vector3 position = transform.position;
            position.z += ZDelta;
            INextLevel.transform.position = position;
            INextLevel.Used++;
        }
        if (PreviousLevel != null)
        {
            if (IPreviousLevel == null)
            {
                GameObject clone = Object.Instantiate(PreviousLevel.gameObject);
                clone.name = PreviousLevel.name;
                IPreviousLevel = clone.GetComponent<EnableNextLevelS>();
                IPreviousLevel.INextLevel = this;
            }
            IPreviousLevel.transform.parent = transform.parent;
            Vector3 position = transform.position;
            position.z -= ZDelta;
            IPreviousLevel.transform.position = position;
            IPreviousLevel.Used++;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Mirrors the increments made on entry, for this segment and for each linked neighbour.
        Used--;
        if (IPreviousLevel != null)
        {
            IPreviousLevel.Used--;
        }
        if (INextLevel != null)
        {
            INextLevel.Used--;
        }
        if (Used == 0)
        {
            // Calls the private overload below, which removes the whole game object, not just this
            // component.
            Destroy(this);
        }
        if (IPreviousLevel != null && IPreviousLevel.Used == 0)
        {
            Destroy(IPreviousLevel);
        }
        if (INextLevel != null && INextLevel.Used == 0)
        {
            Destroy(INextLevel);
        }
    }

    private void Destroy(EnableNextLevelS enl)
    {
        Object.Destroy(enl.transform.gameObject);
    }
}
