/*
 * Keeps a list of objects inactive until something enters the trigger sphere, then activates them.
 * It can also schedule their destruction after AutoDestroyT seconds. When DisableOnTrigger is set,
 * it deactivates them again on exit.
 */
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
public class EnableOnTriggerS : MonoBehaviour
{
    public GameObject[] ToEnable;
    public float AutoDestroyT;
    public bool pack;
    private Transform t;
    public bool DisableOnTrigger = true;

    private void Start()
    {
        foreach (GameObject target in ToEnable)
        {
            if (target != null)
            {
                target.SetActive(false);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        for (int i = 0; i < ToEnable.Length; i++)
        {
            if (ToEnable[i] != null)
            {
                ToEnable[i].SetActive(true);
            }
        }
        if (AutoDestroyT > 0f)
        {
            for (int j = 0; j < ToEnable.Length; j++)
            {
                if (ToEnable[j] != null)
                {
                    // Once destroyed, Unity objects compare equal to null, so later trigger events
                    // skip these entries.
                    Destroy(ToEnable[j], AutoDestroyT);
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (!DisableOnTrigger)
        {
            return;
        }
        for (int i = 0; i < ToEnable.Length; i++)
        {
            if (ToEnable[i] != null)
            {
                ToEnable[i].SetActive(false);
            }
        }
    }
}
