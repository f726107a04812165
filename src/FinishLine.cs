using UnityEngine;

public class FinishLine : MonoBehaviour {

	// The driven car passing this object along z wins the run; checked with the physics, so a
	// finish and a flip in the same step both reach PlayController's Update.
	void FixedUpdate () {
		if (PlayController.tempCar.transform.position.z > transform.position.z)
			PlayController.finishgame = true;
	}
}
