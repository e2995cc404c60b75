/*
 * On entering a state, copies type from the ZombieAnimationS on the same object into the
 * Animator's integer parameter "Type".
 */
using UnityEngine;

public class ChooseAnimS : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        ZombieAnimationS zombie = animator.GetComponent<ZombieAnimationS>();
        if (zombie != null)
        {
            animator.SetInteger("Type", zombie.type);
        }
    }
}
