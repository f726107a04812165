/*
 * Applies quadratic drag each physics step: per local axis, force = -2 × coefficient × v × |v|, so
 * vz = 10 and cz = 0.5 give -100.
 */
using UnityEngine;

public class AerodynamicResistance : MonoBehaviour
{
	public Vector3 coefficients = new Vector3(3f,4f,0.5f);

	void FixedUpdate()
	{
		Vector3 localVelocity = transform.InverseTransformDirection(rigidbody.velocity);
		Vector3 absoluteVelocity = new Vector3(Mathf.Abs(localVelocity.x),Mathf.Abs(localVelocity.y),Mathf.Abs(localVelocity.z));
		Vector3 force = Vector3.Scale(Vector3.Scale(localVelocity,absoluteVelocity),-2f * coefficients);

		rigidbody.AddForce( transform.TransformDirection(force) );
	}
}
