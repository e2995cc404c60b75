/*
 * Detects the body lying upside down and nearly still. After wait seconds it adds 0.002 to the
 * WreckS state every physics step until the body rights itself or moves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SurLeDosS : MonoBehaviour
{
    public bool surledos;
    Transform t;
    Rigidbody rb;
    WreckS wreck;
    public float wait = 3.0f;

    // Start is called before the first frame update
    void Start()
    {
        t = transform;
        rb = GetComponent<Rigidbody>();
        wreck = GetComponent<WreckS>();
    }

    void FixedUpdate()
    {
        // up.y below -0.7 means the local up axis points mostly downward.
        if (t.up.y < -0.7)
        {
            if (rb.velocity.magnitude < 1.0)
            {
                // The coroutine starts only on the first step of the upside-down state; the early
                // return skips the stop below.
                if(!surledos)
                {
                    StartCoroutine("DestroyInSecond");
                }
                surledos = true;
                return;
            }
        }

        if(surledos)
        {
            StopCoroutine("DestroyInSecond");
        }

        surledos = false;
    }

    IEnumerator DestroyInSecond()
    {
        yield return new WaitForSeconds(wait);
        while (true)
        {
            wreck.AddState(0.002f);
            yield return new WaitForFixedUpdate();
        }
    }
}
