using UnityEngine;

public class AnimationDecalageTemp : MonoBehaviour
{
    private void Start()
    {
        Animator component = GetComponent<Animator>();
        if (component != null)
        {
            // Starting at a random point on layer 0 puts identical animators out of step.
            component.Play(component.GetCurrentAnimatorStateInfo(0).fullPathHash, 0, Random.Range(0f, 1f));
        }
    }
}
