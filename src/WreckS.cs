/*
 * Tracks damage as WreckState, capped at 1, and broadcasts it. Collisions faster than
 * ChocVelocityLimit add damage scaled by FacteurCaisse and capped at DegatLimit, and
 * WreckSuspension adds DegatSuspension. Fast hits on layers outside NotEtincellesMask spawn
 * EtincellesPrefab at the first contact. SetState and AddState raise S_Wreck with the new value,
 * and S_Broken when the state first reaches 1.
 */
using UnityEngine;

public class WreckS : MonoBehaviour
{
    public delegate void S_SWreck(float v);
    public static event S_SWreck S_Wreck;
    public static event S_SWreck S_Broken;
    public float WreckState;
    public float FacteurCaisse = 0.01f;
    public float ChocVelocityLimit = 8.0f;
    public float EtincelleVelocityLimit = 4.0f;
    public float DegatSuspension = 0.02f;
    public float DegatLimit = 0.02f;
    public LayerMask NotEtincellesMask;
    public Transform EtincellesPrefab;
    void Start()
    {
        if(WreckState > 1.0f)
        {
            WreckState = 1.0f;
        }

        if(S_Wreck != null)
            S_Wreck(WreckState);
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void OnCollisionEnter(Collision col)
    {
        float speed = col.relativeVelocity.magnitude;

        if (speed > ChocVelocityLimit)
        {
            // At speed 10 with the defaults, 10 * 0.01 = 0.1, which is then capped to 0.02.
            float add = speed * FacteurCaisse;
            if (add > DegatLimit)
            {
                add = DegatLimit;
            }
            AddState(add);
        }

        if (speed > EtincelleVelocityLimit && ((NotEtincellesMask & (1 << col.collider.gameObject.layer)) == 0) &&
            col.contacts.Length > 0)
        {
            Instantiate(EtincellesPrefab, col.contacts[0].point, Quaternion.LookRotation(col.contacts[0].normal));
        }
    }

    void wrek_suspension(Transform t)
    {
        AddState(DegatSuspension);
    }

    public void WreckSuspension()
    {
        wrek_suspension(transform);
    }

    public void SetState(float d)
    {
        float t = d;
        if (t > 1.0f)
        {
            t = 1.0f;
        }

        if(S_Wreck != null)
            S_Wreck(t);

        // S_Broken fires only on the change that reaches 1, because WreckState is compared before
        // it is overwritten.
        if (t == 1.0f && S_Broken != null && WreckState != 1.0f)
            S_Broken(0);

        WreckState = t;
    }

    public void AddState(float d)
    {
        float t = WreckState + d;
        if (t > 1.0f)
        {
            t = 1.0f;
        }

        if (S_Wreck != null)
            S_Wreck(t);

        if (t == 1.0f && S_Broken != null && WreckState != 1.0f)
            S_Broken(0);

        WreckState = t;
    }

}
