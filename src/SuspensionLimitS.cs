/*
 * While the local height is above Limit, each physics step sets Reached and adds suspension damage
 * to MainWreck.
 */
using UnityEngine;

public class SuspensionLimitS : MonoBehaviour
{
    public WreckS MainWreck;
    public bool Reached;
    public float Limit = -0.075f;

    void FixedUpdate()
    {
        if (transform.localPosition.y > Limit)
        {
            Reached = true;
            MainWreck.WreckSuspension();
        }
        else
        {
            Reached = false;
        }
    }
}
