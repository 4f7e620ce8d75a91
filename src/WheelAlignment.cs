using UnityEngine;

/// <summary>
/// Moves and spins a visual wheel to follow CorrespondingCollider each frame. The mesh has no
/// physics of its own.
/// </summary>
public class WheelAlignment : MonoBehaviour {
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	/// <summary>
	/// Spin angle in degrees. rpm * 6 turns revolutions per minute into degrees per second (360 /
	/// 60), so 100 rpm adds 600 degrees a second, or 12 degrees in a 0.02 s frame.
	/// </summary>
	private float RotationValue;
	
	void Update(){
		// Create the object that is going to hold the raycast data.
		RaycastHit hit;
		
		// Find the exact world location of the wheels center and store it.
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		
		//Cast the raycast downwards to find ground.
		if(Physics.Raycast(ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit, (CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))){
			//Set the wheel's transformation to be over the hit point.
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		else{
			//If the wheel didnt hit anything, set its position to be fully extended on the suspension.
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}
		
		//alter the rotation of the wheel direction by the inputted steering angle on the y axis. Also alter the rotation of the wheel by the value it has been altered in the wheel wheel rotation of the car's player script over the x axis
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
		
		//Find the actual rotational distance for the wheels to rotate by considering back its circumferance (2 pi R) it will rotate 360 degree or 2 pi radians. dividing our rpm by 60 to get per sec rotational speed and multiplying by our circumferance will return the speed of our car.
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		
		//spawn a slip particle when our wheel slips
		WheelHit CorrespondingGroundHit;
		CorrespondingCollider.GetGroundHit (out CorrespondingGroundHit);
		// Sideways slip above 10 spawns one SlipPrefab per frame at the contact point. Nothing
		// spawns while SlipPrefab is unassigned.
		if(Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 10f && SlipPrefab){
			Instantiate (SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity);
		}
	}
}
