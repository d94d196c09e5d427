/*
 * Drives GameManager through hunger, the clock, damage, pause and restart, and the Garage scene
 * through score saving, checking the same death state each time. AssertDead ties together the
 * death panel, the camera switch, the frozen timeScale, the saved Score and the music change, so
 * every path to death must set all of them. Score in PlayerPrefs carries the accident count from
 * Level1 into Garage, where it is compared with HighScore.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SurvivalTests
{
	private static void AssertDead(GameManager game)
	{
		Assert.True(game.diePanel.activeSelf);
		Assert.True(game.wastedCamera.activeSelf);
		Assert.False(game.gameCamera.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(game.accidentCount, PlayerPrefs.GetInt("Score"));
		Assert.False(SoundManager.Instance.backMusic.isPlaying);
		Assert.True(SoundManager.Instance.wastedSource.isPlaying);
	}
	[Fact]
	public void HungerAndClockFallUntilStarvationKills()
	{
		Host.Load("Level1");
		GameManager game = GameManager.Instance;
		float fullness = game.fullness;
		// timeBar.size is read as the time left on the clock.
		float timeLeft = game.timeBar.size;
		Host.Run(1f);
		// Fullness drains 4 per second, so one second takes 4 off.
		Assert.Equal(fullness - 4f, game.fullness, 3);
		Assert.Equal(game.fullness / 100f, game.hungryBar.size, 5);
		// The clock bar falls by 1/60 each second.
		Assert.Equal(timeLeft - 1f / 60f, game.timeBar.size, 4);
		Assert.Equal("x 0", game.accidentCountText.text);
		game.accidentCount = 3;
		// With fullness near zero, this single frame ends in death, and the counter text picks up
		// the new value on the same frame.
		game.fullness = 0.05f;
		Engine.Frame(Program.Step);
		Assert.Equal("x 3", game.accidentCountText.text);
		SurvivalTests.AssertDead(game);
	}
	[Fact]
	public void ClockRunningOutKills()
	{
		Host.Load("Level1");
		GameManager game = GameManager.Instance;
		for (int i = 0; i < 2985; i++)
		{
			// Refilling fullness and health every frame leaves the clock as the only way to die.
			game.fullness = game.health = 100f;
			Engine.Frame(Program.Step);
		}
		// The clock has not run out after 2985 frames, but it has after 0.4 seconds more.
		Assert.False(game.diePanel.activeSelf);
		Host.Run(0.4f);
		SurvivalTests.AssertDead(game);
	}
	[Fact]
	public void NoHealthKillsOnTheNextFrame()
	{
		Host.Load("Level1");
		GameManager.Instance.Damage(100f);
		// Damage alone does not end the game, because the death check runs on the next frame.
		Assert.False(GameManager.Instance.diePanel.activeSelf);
		Engine.Frame(Program.Step);
		SurvivalTests.AssertDead(GameManager.Instance);
	}
	[Fact]
	public void PauseAndPlayOnceEach()
	{
		Host.Load("Level1");
		GameManager game = GameManager.Instance;
		string log = Host.Log(() =>
		{
			game.Pause();
			game.Pause();
		});
		// A second Pause while already paused logs no second interstitial.
		Assert.Single(Regex.Matches(log, "Interstitial"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(SoundManager.Instance.backMusic.isPlaying);
		Assert.False(game.mobileControl.activeSelf);
		Assert.True(game.fadePanel.activeSelf && game.playbtn.activeSelf);
		Assert.False(game.pauseBtn.activeSelf);
		log = Host.Log(() =>
		{
			game.Play();
			game.Play();
		});
		// In the same way, a second Play logs PLAY only once.
		Assert.Single(Regex.Matches(log, "PLAY"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(SoundManager.Instance.backMusic.isPlaying && SoundManager.Instance.siren.isPlaying);
		Assert.True(game.mobileControl.activeSelf && game.pauseBtn.activeSelf);
		Assert.False(game.fadePanel.activeSelf || game.playbtn.activeSelf);
	}
	[Fact]
	public void PanelParticlesRunOnRealTimeWhilePaused()
	{
		Host.Load("Level1");
		GameManager.Instance.Pause();
		Engine.Frame(Program.Step);
		ParticleSystem particles = GameManager.Instance.fadePanel.transform.GetChild(0).GetComponent<ParticleSystem>();
		float before = particles.time;
		Host.Run(1f);
		// The panel particles advance one second for each second of frames, although timeScale is
		// 0.
		Assert.Equal(before + 1f, particles.time, 3);
	}
	[Fact]
	public void RestartReloadsLevelAndTime()
	{
		Host.Load("Level1");
		GameManager dead = GameManager.Instance;
		// Time is stopped before dying, so the test also shows that restarting clears the slowed
		// values.
		Object.FindObjectOfType<TimeStopScript>().StopTime();
		dead.Damage(100f);
		Engine.Frame(Program.Step);
		dead.RestrtGame();
		Engine.Frame(Program.Step);
		Assert.Equal(1, Application.loadedLevel);
		// Reloading the scene brings in a new GameManager instance.
		Assert.NotSame(dead, GameManager.Instance);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, PlayerMovement.timeMultiply);
	}
	[Fact]
	public void WastedShowsScoreInGarageAndPlayStartsOver()
	{
		PlayerPrefs.DeleteKey("HighScore");
		Host.Load("Level1");
		GameManager.Instance.accidentCount = 4;
		GameManager.Instance.Damage(100f);
		Engine.Frame(Program.Step);
		Object.FindObjectOfType<Wasted>().YouWasted();
		Engine.Frame(Program.Step);
		Garage garage = Object.FindObjectOfType<Garage>();
		// Garage shows the accident count from Score with a " X " prefix.
		Assert.Equal(" X 4", garage.scoreText.text);
		Assert.Equal(4, PlayerPrefs.GetInt("HighScore"));
		Assert.Contains("Interstitial", Host.Log(garage.Play));
		// Garage.Play removes the Score key before loading Level1.
		Assert.False(PlayerPrefs.HasKey("Score"));
		Engine.Frame(Program.Step);
		Assert.Equal(1, Application.loadedLevel);
	}
	[Theory]
	[InlineData(9, 7, 9)]
	[InlineData(5, 7, 7)]
	public void GarageReplacesHighScoreOnlyWhenBeaten(int stored, int score, int shown)
	{
		PlayerPrefs.SetInt("HighScore", stored);
		PlayerPrefs.SetInt("Score", score);
		Host.Load("Garage");
		// A stored 9 beats a score of 7 and stays, while a stored 5 loses to 7 and is replaced.
		Assert.Equal(" X " + shown, Object.FindObjectOfType<Garage>().highScoreText.text);
		Assert.Equal(shown, PlayerPrefs.GetInt("HighScore"));
	}
}
