using UnityEngine;

public class CarControl : MonoBehaviour {

	public float engineForce = 20000f;
	/// <summary>
	/// 1 while racing, -1 while braking, 0 when let go; PlayController sets it by message.
	/// </summary>
	private float throttle = 0;

	void Race () {
		throttle = 1;
	}

	void Brake () {
		throttle = -1;
	}

	void Normal () {
		throttle = 0;
	}

	void FixedUpdate () {
		rigidbody.AddForce(transform.forward * (engineForce * throttle));
	}
}
