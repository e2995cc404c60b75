/*
 * Applies a handbrake to two joints. When freinamain rises above 0.1, their X drives switch to
 * velocity mode with a zero target; once it falls below 0.1, they drop back to no drive. While
 * engaged, S_FreinAMain is raised every physics step.
 */
using UnityEngine;

public class FreinAMainS : MonoBehaviour {


	public ConfigurableJoint cj_rag;
	public ConfigurableJoint cj_rad;
	
	public float Spring;
	public float Damper;
	private bool fr;
	public float freinamain;
	
    public delegate void S_SFreinAMain();
    public static event S_SFreinAMain S_FreinAMain;
    	
    void FixedUpdate(){
		// A value of exactly 0.1 neither engages nor releases the brake, so the current state
		// holds.
		if (freinamain>0.1f && !fr){
			fr=true;
			cj_rad.targetVelocity=Vector3.zero;
			cj_rag.targetVelocity=Vector3.zero;
			
			cj_rag.angularXDrive=Set(cj_rag.angularXDrive,JointDriveMode.Velocity);
			cj_rad.angularXDrive=Set(cj_rad.angularXDrive,JointDriveMode.Velocity);
		}
		if (fr && freinamain<0.1f){
			fr=false;
			cj_rag.angularXDrive=Set(cj_rag.angularXDrive,JointDriveMode.None);
			cj_rad.angularXDrive=Set(cj_rad.angularXDrive,JointDriveMode.None);
		}
		if (fr && S_FreinAMain!= null) S_FreinAMain();
	}



	/// <summary>
	/// JointDrive is a struct, so the caller must assign the returned copy back to the joint.
	/// </summary>
	JointDrive Set(JointDrive jd,JointDriveMode m){
		
		jd.mode=m;
		jd.positionSpring=Spring;
		jd.positionDamper=Damper;
		return jd;
	}
}
