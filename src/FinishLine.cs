using UnityEngine;

public class FinishLine : MonoBehaviour {

	// The driven car passing this object along z wins the run.
	void Update () {
		if (PlayController.tempCar.transform.position.z > transform.position.z)
			PlayController.finishgame = true;
	}
}
