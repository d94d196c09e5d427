/*
 * When the player enters its trigger, the tree disables its collider, ragdolls, plays the tree
 * sound and is destroyed five seconds later.
 */
using UnityEngine;

public class Tree : MonoBehaviour {

    BoxCollider treeCollider;

    // Use this for initialization
    void Start () {
        this.treeCollider = GetComponent<BoxCollider>();
	
	}
	
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            treeCollider.enabled = false;

            GetComponent<RagdollPerson>().ActivateRagdoll();
            SoundManager.Instance.tree.Play();
            Destroy(this.gameObject, 5f);

        }
    }

}
