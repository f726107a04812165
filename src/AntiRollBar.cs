/*
 * Each physics step, pushes the two wheels' suspensions in opposite directions, in proportion to
 * their compression difference.
 */
using UnityEngine;

public class AntiRollBar : MonoBehaviour
{
	public Wheel wheel1;
	public Wheel wheel2;
	public float coefficient = 10000f;

	void FixedUpdate()
	{
		float kForce = ( wheel1.compression - wheel2.compression ) * coefficient;

		wheel1.suspensionForceInput = kForce;
		wheel2.suspensionForceInput = -kForce;
	}
}
