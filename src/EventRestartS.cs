/*
 * Invokes the onenable event once when the component starts; the coroutine then waits one frame
 * and ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class EventRestartS : MonoBehaviour
{
    public UnityEvent onenable;

    private IEnumerator Start()
    {
        onenable.Invoke();
        yield return null;
    }
}
