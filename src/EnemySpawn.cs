/*
 * Spawns a random smallSpore prefab at a random spawn point each time spawnTime has elapsed, but
 * only while the count of "SmallSpore"-tagged objects is below maxPesonsInScene; that count is
 * refreshed after every spawn. CopsSpawn is public and reachable through the static Instance set
 * in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemySpawn : MonoBehaviour {
    public float spawnTime = 2f;
    public float nextSpawnTime;
    public int maxPesonsInScene = 30;
    public static EnemySpawn Instance;

    public GameObject[] smallSpore;
    public Transform[] spawnPoints;

    float sporeCount;
    int NumberPersonsInScene;

    public GameObject[] personsInScene;



    public GameObject[] copsCars;
    public Transform[] copPoints;

    private void Awake() {
        Instance = this;
    }
    // Use this for initialization
    void Start () {
		     	
	}
	
	// Update is called once per frame
	void Update () {
        // NumberPersonsInScene changes only in CountPersonsInScene, so this check uses the count
        // taken after the last spawn.
        if(Time.time > nextSpawnTime && NumberPersonsInScene < maxPesonsInScene) {
            SporeSpwan();
        }

	}

    void SporeSpwan() {
        // Schedules the next spawn: with Time.time at 10 and spawnTime 2, the next spawn can
        // happen once Time.time passes 12.
        nextSpawnTime = Time.time + spawnTime;
        int spawnPointIndex = Random.Range(0, spawnPoints.Length);
        int sporeIndex = Random.Range(0, smallSpore.Length);

            Instantiate(smallSpore[sporeIndex], spawnPoints[spawnPointIndex].position, Quaternion.identity);
            sporeCount += 1;

        CountPersonsInScene();
    }

    public void CopsSpawn() {
        int copsCarsIndex = Random.Range(0, copsCars.Length);

        int copsPointsIndex = Random.Range(0, copPoints.Length);

        Instantiate(copsCars[copsCarsIndex], copPoints[copsPointsIndex].position, Quaternion.identity);

        Debug.Log("CAR SPWAN");
    }

    public void CountPersonsInScene() {
        NumberPersonsInScene = GameObject.FindGameObjectsWithTag("SmallSpore").Length;
        personsInScene = GameObject.FindGameObjectsWithTag("SmallSpore");
    }
}
