using UnityEngine;
using Xunit;

// The rules the jobs rest on, related cases grouped.
public class Rules : Play
{
	[Fact]
	public void OnlyARollBetween90And270EndsTheRun()
	{
		// Each case pairs Euler angles with whether the win/lose panel must show; 89 and 271 sit
		// just outside the losing band, 91 and 269 just inside.
		var cases = new[] { ("0 0 89", false), ("0 0 91", true), ("0 0 269", true), ("0 0 271", false), ("150 0 0", true), ("60 0 0", false), ("0 120 0", false) };
		foreach (var (angles, lost) in cases)
		{
			Start();
			Engine.Load("Melvavex Hill Climbing");
			Do("frames 1", "rotate RedCar " + angles, "frames 1");
			Assert.True(lost == Shown("WinLosePanel"), angles);
		}
	}

	[Fact]
	public void AFinishAndAFlipInOneStepWin()
	{
		Engine.Load("Melvavex Hill Climbing");
		Do("frames 1");
		// The car is placed at z 10001 and flipped in the same step, and the label must still read
		// YOU WIN.
		Obj("RedCar").transform.position = new Vector3(-4, 1, 10001);
		Do("rotate RedCar 0 0 180", "frames 1");
		Assert.Equal("YOU WIN", Label("winLoseLabel"));
	}

	[Fact]
	public void TheChooserStopsAtTheFirstAndLastCar()
	{
		// Prev on the first car keeps car 0; four Nexts past three pictures stop at car 2.
		Do("frames 1", "click PrevCarButton", "frames 1");
		Assert.True(Shown("carPicture0"));
		for (int i = 0; i < 4; i++)
			Do("click NextCarButton", "frames 1");
		Assert.True(Shown("carPicture2"));
		Assert.Equal(2, Pref("SelectedCar"));
		Do("click PrevCarButton", "frames 2");
		Assert.True(Shown("carPicture1"));
	}

	[Fact]
	public void AirDragOpposesEachLocalAxisWithItsOwnCoefficient()
	{
		GameObject body = new GameObject("body");
		body.AddComponent<Rigidbody>().mass = 100;
		body.AddComponent<AerodynamicResistance>();
		body.transform.position = new Vector3(0, 100, 0);
		body.transform.rotation = Quaternion.Euler(0, 90, 0);
		body.rigidbody.velocity = new Vector3(10, 0, 10);
		Do("frames 1");
		// Expected speed is 10 − 2 × coefficient × 100 / mass 100 × 0.02: 0.5 gives 9.98 here, and
		// 3 gives 9.88 below.
		Assert.Equal(10 - 2 * 0.5f * 100 / 100 * 0.02f, body.rigidbody.velocity.x, 4);
		Assert.Equal(10 - 2 * 3f * 100 / 100 * 0.02f, body.rigidbody.velocity.z, 4);
	}

	[Fact]
	public void AWheelPushesOnlyOnTheGroundAndAddsItsAntiRollInput()
	{
		Wheel[] wheels = new Wheel[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject body = new GameObject("body" + i);
			body.AddComponent<Rigidbody>().mass = 1000;
			body.transform.position = new Vector3(i * 5, i == 2 ? 5 : 0.8f, 0);
			GameObject wheel = new GameObject("wheel" + i);
			wheel.transform.parent = body.transform;
			wheels[i] = wheel.AddComponent<Wheel>();
		}
		wheels[1].suspensionForceInput = 1000;
		Do("frames 1");
		Assert.Equal(0.2f, wheels[0].compression, 4);
		Assert.Equal(0f, wheels[2].compression);
		// Body 2 starts at height 5, off the ground, so only gravity acts: −9.81 × 0.02.
		Assert.Equal(-9.81f * 0.02f, wheels[2].transform.root.rigidbody.velocity.y, 4);
		// The extra 1000 input on mass 1000 over 0.02 s adds 0.02 to velocity.
		Assert.Equal(1000f / 1000 * 0.02f, wheels[1].transform.root.rigidbody.velocity.y - wheels[0].transform.root.rigidbody.velocity.y, 4);
	}
}
