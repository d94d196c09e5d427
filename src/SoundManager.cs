/*
 * Holds the game's audio sources and clips as a scene-wide singleton that other scripts reach
 * through Instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioSource soundManager;
    public AudioClip playerEat;
    public AudioClip enemyBeat;

    public AudioSource copsAudioSource;
    public AudioClip[] copsRadioAudioClips;
    public AudioClip cops1;
    public AudioClip cops2;
    public AudioClip cops3;
    public AudioClip cops4;


    public AudioSource wastedSource;
    public AudioClip wastedClip;

    public AudioSource backMusic;

    public AudioSource siren;

    public AudioSource tree;

    public static SoundManager Instance;
    // Use this for initialization
    void Awake()
    {
        // Set in Awake so that scripts using Instance in their own Start, such as WantedLevel,
        // find it assigned.
        SoundManager.Instance = this;
        
    }

    void Start () {
        // Overwrites any inspector-assigned source with this object's own AudioSource.
        this.soundManager = GetComponent<AudioSource>();
	
	}
	



}
