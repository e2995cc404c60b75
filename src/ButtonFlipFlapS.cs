/*
 * Toggles ff on each press of the named input button and reports the new value through m_MyEvent.
 * Set forces a value and reports it as well.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class myBoolEvent : UnityEvent<bool>
{
}

public class ButtonFlipFlapS : MonoBehaviour
{
    public bool ff;
    public string input;
    private bool bi;
    [SerializeField]
    public myBoolEvent m_MyEvent;

    private void Update()
    {
        FlipFlap(Input.GetButton(input));
    }

    public void FlipFlap(bool f)
    {
        if (f)
        {
            // bi keeps last frame's button state, so a held button toggles only once, on the
            // press.
            if (bi == f)
            {
                return;
            }
            ff = !ff;
            m_MyEvent.Invoke(ff);
        }
        bi = f;
    }

    public void Set(bool b)
    {
        ff = b;
        m_MyEvent.Invoke(ff);
    }
}
