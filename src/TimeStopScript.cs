using UnityEngine;

public class TimeStopScript : MonoBehaviour {
    public Light sun;

    public bool timeStopped = false;

    public GameObject particlesHandler;

    public GameObject player;
    Renderer playerRenderer;

    public Material newPlayerMaterial;
    public Material oldPlayerMaterial;

    public Material newPersonMaterial;
    public Material oldPersonMaterial;

    GameObject[] personsInScene;


    public AudioSource backMusic;
    // Use this for initialization
    void Start () {

        // Starting state matches normal time: sun lit, particles hidden, the player at normal
        // speed (timeMultiply is static, so a level reloaded while slowed would keep 4).
        sun.GetComponent<Light>().enabled = true;
        PlayerMovement.timeMultiply = 1f;

        playerRenderer = player.GetComponent<Renderer>();
        personsInScene = EnemySpawn.Instance.personsInScene;

        particlesHandler.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
      
        
    }

    /// <summary>
    /// Toggles slow motion. The first call slows time to 0.2, and the next call restores 1.
    /// </summary>
    public void StopTime()
    {
        if (timeStopped == false)
        {
            Time.timeScale = 0.2f;
            backMusic.pitch = 0.3f;
            PlayerMovement.timeMultiply = 4f;

            sun.GetComponent<Light>().enabled = false;
            timeStopped = true;

            particlesHandler.SetActive(true);


            playerRenderer.material = newPlayerMaterial;


            // Persons are found again at each slowdown so that anyone spawned after Start is
            // included, and again at each restore so that anyone destroyed meanwhile is left out.
            personsInScene = GameObject.FindGameObjectsWithTag("SmallSpore");
            ChangePersonMaterial();

          

        }


        else
        {
            // The chained assignment sets both timeScale and music pitch back to 1.
            backMusic.pitch = Time.timeScale = 1f;
            PlayerMovement.timeMultiply = 1f;
            sun.GetComponent<Light>().enabled = true;
            timeStopped = false;

            particlesHandler.SetActive(false);

            playerRenderer.material = oldPlayerMaterial;

            personsInScene = GameObject.FindGameObjectsWithTag("SmallSpore");
            ChangePersonMaterialBack();
        }
    }

    void ChangePersonMaterial()
    {

       for(int i = 0; i < personsInScene.Length; i ++)
        {
            GameObject g = personsInScene[i];

            // Each person's third child must hold the Renderer, otherwise this throws.
            Renderer personsRenderer = g.transform.GetChild(2).GetComponent<Renderer>();

            personsRenderer.material = newPersonMaterial;
        }

        Debug.Log(personsInScene.Length);

    }

    void ChangePersonMaterialBack()
    {

        for (int i = 0; i < personsInScene.Length; i++)
        {
            GameObject g = personsInScene[i];

            Renderer personsRenderer = g.transform.GetChild(2).GetComponent<Renderer>();

            personsRenderer.material = oldPersonMaterial;
        }
        Debug.Log(personsInScene.Length);
    }
}
