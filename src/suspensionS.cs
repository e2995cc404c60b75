/*
 * Applies the same spring, damper and maximum force to the yDrive of four ConfigurableJoints. This
 * happens once at Start and again whenever the public Set() is called after the fields change.
 */
using UnityEngine;

public class suspensionS : MonoBehaviour
{
    public float damper;
    public float spring = 300;
    public float maxforce = 60;

    public ConfigurableJoint cj_avg;
    public ConfigurableJoint cj_avd;
    public ConfigurableJoint cj_arg;
    public ConfigurableJoint cj_ard;

    // Start is called before the first frame update
    void Start()
    {
        cj_avg.yDrive = Set(cj_avg.yDrive);
        cj_avd.yDrive = Set(cj_avd.yDrive);
        cj_arg.yDrive = Set(cj_arg.yDrive);
        cj_ard.yDrive = Set(cj_ard.yDrive);
    }

    public void Set()
    {
        cj_avg.yDrive = Set(cj_avg.yDrive);
        cj_avd.yDrive = Set(cj_avd.yDrive);
        cj_arg.yDrive = Set(cj_arg.yDrive);
        cj_ard.yDrive = Set(cj_ard.yDrive);
    }

    /// <summary>
    /// JointDrive is a struct, so this changes a copy that the caller must assign back to yDrive.
    /// </summary>
    JointDrive Set(JointDrive jd)
    {
        jd.positionSpring = spring;
        jd.positionDamper = damper;
        jd.maximumForce = maxforce;
        return jd;
    }
}
