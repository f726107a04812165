using UnityEngine;

public class Wheel : MonoBehaviour {

	public float suspensionTravel = 1f;
	public float spring = 40000f;
	public float damper = 5000f;
	/// <summary>
	/// 0 while the wheel is in the air, up to 1 when the suspension is pushed fully in.
	/// </summary>
	public float compression;
	/// <summary>
	/// Written by AntiRollBar and added to the spring's push.
	/// </summary>
	public float suspensionForceInput;
	private float lastCompression;

	void FixedUpdate () {
		RaycastHit hit;
		if (Physics.Raycast(transform.position, -transform.up, out hit, suspensionTravel)) {
			compression = 1 - hit.distance / suspensionTravel;
			float force = compression * spring + (compression - lastCompression) / Time.deltaTime * damper + suspensionForceInput;
			transform.root.rigidbody.AddForce(transform.up * force);
		}
		else {
			compression = 0;
		}
		lastCompression = compression;
	}
}
