/*
 * Shows the last run's Score from PlayerPrefs along with the HighScore, and stores the score as
 * HighScore when it is higher or when none has been saved yet. Play loads Level1 and removes the
 * saved score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Garage: MonoBehaviour
{
	public int highScore;
	public Text highScoreText;
	public int score;
	public Text scoreText;
	public Garage()
	{
	}
	private void Start()
	{
		// GetInt returns 0 when the key is missing.
		this.score = PlayerPrefs.GetInt("Score");
		this.scoreText.text = " X " + this.score;
		if (PlayerPrefs.HasKey("HighScore"))
		{
			if (PlayerPrefs.GetInt("HighScore") < this.score)
			{
				PlayerPrefs.SetInt("HighScore", this.score);
			}
			this.highScoreText.text = " X " + PlayerPrefs.GetInt("HighScore");
		}
		else
		{
			PlayerPrefs.SetInt("HighScore", this.score);
			this.highScoreText.text = " X " + this.score;
		}
	}
	public void Play()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.DeleteKey("Score");
		this.score = 0;
		AdsManager.Instance.ShowInterstitial();
	}
}
