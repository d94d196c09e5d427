/*
 * When the player enters this object's trigger, it adds to fullness, raises the breakdown and
 * accident counters, updates the wanted level, ragdolls the linked car, plays the eat sound, shuts
 * off its own AI and animation, and is destroyed five seconds later. A cop entering only disables
 * the trigger.
 */
using UnityEngine;


public class SmallSpore : MonoBehaviour {


    SphereCollider trigger;

    public GameObject car;
    #region meal type
    float mealSmallSpore = 10f;
    #endregion
    public float range= 50f;
    public float force = 200f;
    public float upwardsModifier = 1f;


    // Use this for initialization
    void Start () {
        this.trigger = GetComponent<SphereCollider>();
        
    }
	
	// Update is called once per frame
	void Update () {
        
        
    }



    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            GameManager.Instance.fullness += mealSmallSpore;

            // Disabling the trigger stops a second entry from counting the meal twice, since
            // trigger messages still reach disabled scripts.
            this.trigger.enabled = false;

            // WantedLevel.Stars reads breakDown, so the increment must come before that call.
            GameManager.Instance.breakDown ++;
            GameManager.Instance.accidentCount ++;
            Debug.Log(GameManager.Instance.breakDown);

            Debug.Log("TAKE CAR");
            WantedLevel.Instance.Stars();

            car.GetComponent<RagdollPerson>().ActivateRagdoll();

            SoundManager.Instance.soundManager.PlayOneShot(SoundManager.Instance.playerEat, 1f);

            
            GetComponent<NavMeshAgent>().enabled = false;
            GetComponent<NavAI>().enabled = false;
            GetComponent<SmallSpore>().enabled = false;
            GetComponent<Animator>().enabled = false;

            Destroy(this.gameObject, 5f);


        }

        if(other.gameObject.tag == "Cop")
        {
            Debug.Log("Cops kill people");
            trigger.enabled = false;
        }

            // Sits outside both tag checks, so a recount is requested on every entry, whatever
            // collider entered.
            EnemySpawn.Instance.CountPersonsInScene();

    }
}
