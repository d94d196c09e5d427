/*
 * Runs the level's survival state through a static Instance set in Awake: fullness, health and a
 * countdown, each mirrored on a scrollbar. Update drains fullness and time every frame and calls
 * Die once fullness, health or time reaches zero. Die freezes time and swaps to the wasted camera,
 * while Pause and Play toggle the time scale, controls and audio. Awake uses
 * SoundManager.Instance, so that must already be set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameManager: MonoBehaviour
{
	public static GameManager Instance;
	public Scrollbar hungryBar;
	public Scrollbar healthBar;
	public Scrollbar timeBar;
	public GameObject diePanel;
	public GameObject hitParticle;
	public GameObject hitPoint;
	public bool showAd;
	public GameObject gameCamera;
	public GameObject wastedCamera;
	/// <summary>
	/// Clamped to 30 each frame, and the siren object is switched on for any frame where it equals
	/// exactly 5.
	/// </summary>
	public int breakDown;
	public int accidentCount;
	public Text accidentCountText;
	public GameObject mobileControl;
	public GameObject fadePanel;
	public GameObject playbtn;
	public GameObject pauseBtn;
	[SerializeField]
	private bool onPause;
	public GameObject wastedAS;
	public GameObject sirenGO;
	public AudioSource siren;
	public float fullness = 100f;
	/// <summary>
	/// Fullness lost per second of scaled time, so from 100 an unfed player starves in 25 seconds.
	/// </summary>
	private float hungryMultiply = 4f;
	public float health = 100f;
	private float time = 60f;
	private float timeDivide = 60f;
	private bool dead;
	private float timeScaleBeforePause = 1f;
	public GameManager()
	{
	}
	private void Awake()
	{
		GameManager.Instance = this;
		this.diePanel.SetActive(false);
		// Time.timeScale is static and survives a scene reload, and Die and Pause leave it at 0,
		// so it is reset here.
		Time.timeScale = 1f;
		this.gameCamera.SetActive(true);
		this.wastedCamera.SetActive(false);
		SoundManager.Instance.backMusic.Play();
		this.mobileControl.SetActive(true);
		this.fadePanel.SetActive(false);
		this.pauseBtn.SetActive(true);
		this.playbtn.SetActive(false);
		this.wastedAS.SetActive(false);
	}
	private void Start()
	{
		this.siren = base.GetComponent<AudioSource>();
	}
	private void Update()
	{
		this.accidentCountText.text = "x " + this.accidentCount;
		if (this.breakDown >= 30)
		{
			this.breakDown = 30;
		}
		if (this.breakDown == 5)
		{
			this.sirenGO.SetActive(true);
		}
		this.Food();
		this.Live();
		this.TimeGo();
	}
	public void Food()
	{
		// Starve runs before the cap, so fullness pushed over 100 by eating is drained once and
		// then clipped to 100.
		this.Starve();
		if (this.fullness > 100f)
		{
			this.fullness = 100f;
		}
	}
	public void Starve()
	{
		this.fullness -= Time.deltaTime * this.hungryMultiply;
		this.hungryBar.size = this.fullness / 100f;
		if (this.fullness <= 0f)
		{
			this.Die();
		}
	}
	public void TimeGo()
	{
		this.time -= Time.deltaTime;
		this.timeBar.size = this.time / this.timeDivide;
		if (this.time <= 0f)
		{
			this.Die();
		}
	}
	public void Live()
	{
		if (this.health <= 0f)
		{
			this.Die();
		}
	}
	/// <summary>
	/// Does not end the game itself; Live calls Die on the next Update once health is at or below
	/// 0, for example after four 25-point hits from 100.
	/// </summary>
	public void Damage(float value)
	{
		this.health -= value;
		this.healthBar.size = this.health / 100f;
		UnityEngine.Object.Instantiate(this.hitParticle, this.hitPoint.transform.position, Quaternion.identity);
	}
	private void Die()
	{
		this.health = 0f;
		this.diePanel.SetActive(true);
		this.fullness = 0f;
		Time.timeScale = 0f;
		this.gameCamera.SetActive(false);
		this.wastedCamera.SetActive(true);
		// Update calls Die every frame once dead, so the score and the sounds are done only once.
		if (!this.dead)
		{
			this.dead = true;
			this.SaveScore();
			SoundManager.Instance.backMusic.Stop();
			SoundManager.Instance.wastedSource.Play();
		}
	}
	public void Pause()
	{
		if (!this.onPause)
		{
			this.timeScaleBeforePause = Time.timeScale;
			Time.timeScale = 0f;
			SoundManager.Instance.backMusic.Pause();
			this.mobileControl.SetActive(false);
			this.fadePanel.SetActive(true);
			this.onPause = true;
			Debug.Log("PAUSE");
			this.playbtn.SetActive(true);
			this.pauseBtn.SetActive(false);
			SoundManager.Instance.siren.Pause();
			AdsManager.Instance.ShowInterstitial();
		}
	}
	public void Play()
	{
		if (this.onPause)
		{
			this.onPause = false;
			// Back to the scale before the pause, so slow motion stays on.
			Time.timeScale = this.timeScaleBeforePause;
			SoundManager.Instance.backMusic.Play();
			this.mobileControl.SetActive(true);
			this.fadePanel.SetActive(false);
			Debug.Log("PLAY");
			this.playbtn.SetActive(false);
			this.pauseBtn.SetActive(true);
			SoundManager.Instance.siren.UnPause();
		}
	}
	public void SaveScore()
	{
		PlayerPrefs.SetInt("Score", this.accidentCount);
	}
	public void RestrtGame()
	{
		// Reloads the current scene, and the new Awake sets timeScale back to 1.
		Application.LoadLevel(Application.loadedLevel);
	}
}
