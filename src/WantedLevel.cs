/*
 * Shows a star sprite for the wanted level, one star per five breakdowns. Stars() runs after each
 * breakdown and, at each multiple of five, updates the sprite, plays a random cop radio clip and
 * asks EnemySpawn to spawn cops.
 */
using UnityEngine;
using UnityEngine.UI;

public class WantedLevel : MonoBehaviour {

    public static WantedLevel Instance;

    public Sprite[] starsSprites;

    public Image stars;


    GameManager gameManager;
    SoundManager soundManager;

    int starsCount = 0;
    int countPersonForStar = 5;
    // Use this for initialization
    void Awake()
    {
        WantedLevel.Instance = this;
    }
    void Start () {

        this.gameManager = GameManager.Instance;
        // Integer division gives the stars already earned, e.g. breakDown 12 gives 12 / 5 = 2.
        this.starsCount = gameManager.breakDown / countPersonForStar;

        this.soundManager = SoundManager.Instance;
    }
	
	// Update is called once per frame
	void Update () {

        this.stars.sprite = starsSprites[starsCount];

	}

    public void Stars()
    {
        // Only exact multiples pass, e.g. breakDown 10 gives 10 % 5 = 0 and two stars, while 11
        // changes nothing.
        if (gameManager.breakDown % countPersonForStar == 0)
        {
            Debug.Log("OSTTOK");
            this.starsCount =gameManager.breakDown / countPersonForStar;

            this.stars.sprite = starsSprites[starsCount];

            RandomCopsSound();
            EnemySpawn.Instance.CopsSpawn();
        }


    }

    void RandomCopsSound()
    {
        int randomIndex = Random.Range(0, soundManager.copsRadioAudioClips.Length);
        soundManager.copsAudioSource.PlayOneShot(soundManager.copsRadioAudioClips[randomIndex]);
    }
}
