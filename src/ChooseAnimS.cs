using UnityEngine;

public class ChooseAnimS : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        ZombieAnimationS component = animator.GetComponent<ZombieAnimationS>();
        if (component != null)
        {
            // Copies the zombie's type into the "Type" parameter on every entry.
            animator.SetInteger("Type", component.type);
        }
    }
}
