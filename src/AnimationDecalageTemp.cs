/*
 * Restarts the Animator's current layer-0 state at a random normalized time, so copies of the
 * object do not animate in step.
 */
using UnityEngine;

public class AnimationDecalageTemp : MonoBehaviour
{
    private void Start()
    {
        Animator animator = GetComponent<Animator>();
        if (animator != null)
        {
            animator.Play(animator.GetCurrentAnimatorStateInfo(0).fullPathHash, 0, Random.Range(0f, 1f));
        }
    }
}
