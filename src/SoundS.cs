/*
 * Animator state behaviour that plays a clip on the object's AudioSource when the state is entered
 * and, if stoponexit is set, stops it on exit. The source is looked up once and cached, and
 * nothing happens while the Animator is disabled.
 */
using UnityEngine;

public class SoundS : StateMachineBehaviour
{
    public AudioClip sound;
    public bool loop = true;
    public bool stoponexit = true;
    public float volume = 1f;
    public bool StartAtRandomPosition;
    private AudioSource ass;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!animator.enabled)
        {
            return;
        }
        if (ass == null)
        {
            ass = animator.GetComponent<AudioSource>();
        }
        if (ass != null)
        {
            ass.clip = sound;
            ass.loop = false;
            if (loop)
            {
                ass.loop = true;
            }
            if (StartAtRandomPosition)
            {
                // Random.value lies in 0..1, so the offset falls within the first second of the
                // clip, not anywhere across its length.
                ass.time = Random.value;
            }
            ass.volume = volume;
            ass.Play();
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!animator.enabled)
        {
            return;
        }
        if (ass == null)
        {
            ass = animator.GetComponent<AudioSource>();
        }
        if (ass != null)
        {
            // Stops only if the source still holds this state's clip, so a sound already started
            // by a newly entered state is not cut off.
            if (ass.clip != sound)
            {
                return;
            }
            if (!stoponexit)
            {
                return;
            }
            ass.clip = null;
            ass.Stop();
        }
    }
}
