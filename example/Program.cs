using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays one run as a player would, from the menu through the wasted screen to the
/// Garage, with a fixed frame step and a bounded number of frames.
/// </summary>
public static class Program
{
	public const float Step = 0.02f;
	public static void Main()
	{
		Levels.Register();
		Application.LoadLevel("Menu");
		Engine.Frame(Program.Step);
		UnityEngine.Object.FindObjectOfType<Play>().PlayGame();
		Engine.Frame(Program.Step);
		GameManager game = GameManager.Instance;
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		TimeStopScript timeStop = player.GetComponent<TimeStopScript>();
		float nextStatus = Time.time;
		for (int frame = 0; frame < 20000 && !game.diePanel.activeSelf; frame++)
		{
			GameObject prey = GameObject.FindGameObjectsWithTag("SmallSpore").Where(p => p.GetComponent<SmallSpore>().enabled).OrderBy(p => Vector3.Distance(p.transform.position, player.position)).FirstOrDefault();
			if (prey != null)
			{
				Program.Steer(prey.transform.position);
			}
			if (frame == 100)
			{
				Engine.PressKey(KeyCode.Alpha2);
			}
			if (frame == 200)
			{
				Engine.PressKey(KeyCode.Alpha1);
			}
			if (frame == 300 || frame == 500)
			{
				timeStop.StopTime();
			}
			if (frame == 700)
			{
				game.Pause();
			}
			if (frame == 800)
			{
				game.Play();
			}
			Engine.Frame(Program.Step);
			if (Time.time >= nextStatus)
			{
				Console.WriteLine("[status] time " + Time.time.ToString("0.0") + " s, fullness " + game.fullness.ToString("0") + ", health " + game.health + ", accidents " + game.accidentCount + ", stars " + Array.IndexOf(WantedLevel.Instance.starsSprites, WantedLevel.Instance.stars.sprite));
				nextStatus += 5f;
			}
		}
		Console.WriteLine("[wasted] die panel shown: " + game.diePanel.activeSelf + ", score saved: " + PlayerPrefs.GetInt("Score"));
		UnityEngine.Object.FindObjectOfType<Wasted>().YouWasted();
		Engine.Frame(Program.Step);
		Garage garage = UnityEngine.Object.FindObjectOfType<Garage>();
		Console.WriteLine("[garage] score:" + garage.scoreText.text + ", high score:" + garage.highScoreText.text);
	}
	/// <summary>
	/// Sets the stick axes toward target, as a player steering the creature would.
	/// </summary>
	public static void Steer(Vector3 target)
	{
		Vector3 way = target - GameObject.FindGameObjectWithTag("Player").transform.position;
		way.y = 0f;
		Engine.SetAxis("Horizontal", way.x / way.magnitude);
		Engine.SetAxis("Vertical", way.z / way.magnitude);
	}
}
