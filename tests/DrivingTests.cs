/*
 * Loads Level1 through Host, feeds fake stick and key input, and checks the player's transforms
 * and component state after a fixed number of frames. Host.Load zeroes both axes before loading,
 * but Engine.SetAxis values then persist from frame to frame, so each test sets the stick back to
 * zero itself when it needs a still player. AssertSlowed lists every effect that StopTime toggles,
 * so the slowed and restored checks use the same list.
 */
using UnityEngine;
using Xunit;

public class DrivingTests
{
	[Fact]
	public void StickMovesAlongHeadingAndClampsToField()
	{
		Host.Load("Level1");
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		Engine.SetAxis("Horizontal", 1f);
		Host.Run(0.04f);
		// A stick of (1, 0) points along +x, which the heading reports as 90 degrees.
		Assert.Equal(90f, player.eulerAngles.y, 3);
		Assert.Equal(0.2f, player.position.x, 4);
		Assert.Equal(0.2f, player.position.z, 4);
		// With the stick released, heading and position stay where the first run left them.
		Engine.SetAxis("Horizontal", 0f);
		Host.Run(0.04f);
		Assert.Equal(90f, player.eulerAngles.y, 3);
		Assert.Equal(0.2f, player.position.x, 4);
		// Placed 0.1 short of the x limit, so the next run's movement would carry the player past
		// 200 unless the field clamps it.
		player.position = new Vector3(199.9f, 0f, 0f);
		Engine.SetAxis("Horizontal", 1f);
		Engine.SetAxis("Vertical", -1f);
		Host.Run(0.04f);
		// Heading follows the stick direction (1, -1), which is 135 degrees.
		Assert.Equal(135f, player.eulerAngles.y, 3);
		Assert.Equal(200f, player.position.x);
	}
	[Fact]
	public void KeysSelectCameraAndLaterKeyWins()
	{
		Host.Load("Level1");
		ChangeCamera cameras = Object.FindObjectOfType<ChangeCamera>();
		Assert.True(cameras.cameraOne.activeSelf);
		Assert.False(cameras.cameraTwo.activeSelf || cameras.cameraThree.activeSelf);
		Engine.PressKey(KeyCode.Alpha2);
		Engine.Frame(Program.Step);
		Assert.True(cameras.cameraTwo.activeSelf);
		Assert.False(cameras.cameraOne.activeSelf || cameras.cameraThree.activeSelf);
		Engine.PressKey(KeyCode.Alpha3);
		// Both keys land in the same frame, and camera three, the first one pressed, is the one
		// left active.
		Engine.PressKey(KeyCode.Alpha1);
		Engine.Frame(Program.Step);
		Assert.True(cameras.cameraThree.activeSelf);
		Assert.False(cameras.cameraOne.activeSelf || cameras.cameraTwo.activeSelf);
	}
	[Fact]
	public void StopTimeSlowsTheWorldAndTogglesBack()
	{
		Host.Load("Level1");
		// After 2.1 seconds a second person has spawned, so AssertSlowed checks materials on more
		// than one person.
		Host.Run(2.1f);
		TimeStopScript timeStop = Object.FindObjectOfType<TimeStopScript>();
		GameObject[] persons = GameObject.FindGameObjectsWithTag("SmallSpore");
		ParticleSystem particles = timeStop.particlesHandler.GetComponent<ParticleSystem>();
		timeStop.StopTime();
		DrivingTests.AssertSlowed(timeStop, persons, true);
		Host.Run(1f);
		// One second of frames advances the particles by a full second, even though timeScale is
		// 0.2.
		Assert.Equal(1f, particles.time, 3);
		GameManager.Instance.Pause();
		// Pause followed by Play leaves the slowed state in place instead of restoring normal
		// time.
		GameManager.Instance.Play();
		DrivingTests.AssertSlowed(timeStop, persons, true);
		// A person run over while slowed is destroyed before time is restored.
		Host.Drive(persons[0].transform, () => !persons[0].GetComponent<SmallSpore>().enabled);
		Host.Run(26f);
		// A second StopTime call toggles time back, and the tag is searched again because
		// persons[0] no longer exists.
		timeStop.StopTime();
		DrivingTests.AssertSlowed(timeStop, GameObject.FindGameObjectsWithTag("SmallSpore"), false);
	}
	private static void AssertSlowed(TimeStopScript timeStop, GameObject[] persons, bool slowed)
	{
		Assert.Equal(slowed ? 0.2f : 1f, Time.timeScale);
		Assert.Equal(slowed ? 0.3f : 1f, timeStop.backMusic.pitch);
		Assert.Equal(slowed ? 4f : 1f, PlayerMovement.timeMultiply);
		Assert.Equal(!slowed, timeStop.sun.enabled);
		Assert.Equal(slowed, timeStop.particlesHandler.activeSelf);
		Assert.Same(slowed ? timeStop.newPlayerMaterial : timeStop.oldPlayerMaterial, timeStop.player.GetComponent<Renderer>().material);
		// Without this check the loop below would pass on an empty list.
		Assert.NotEmpty(persons);
		foreach (GameObject person in persons)
		{
			// Child 2 of each person carries the renderer whose material is swapped.
			Assert.Same(slowed ? timeStop.newPersonMaterial : timeStop.oldPersonMaterial, person.transform.GetChild(2).GetComponent<Renderer>().material);
		}
	}
}
