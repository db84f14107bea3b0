/*
 * Asks newMain7 to destroyFrac this object once below y −30; hits by p1 or p2 add 20 to that
 * player's score and call fracAbo with a 39% chance.
 */
using UnityEngine;

public class abo : MonoBehaviour {
	newMain7 nm7;
	// Use this for initialization
	void Start () {
		nm7 = FindObjectOfType<newMain7>();
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y<=-30)nm7.destroyFrac(transform.name);
	}
	void OnCollisionEnter(Collision collider){
		Debug.Log("アボカド"+collider.gameObject.tag);
		if(collider.gameObject.tag == "p1" || collider.gameObject.tag == "p2"){
			if(collider.gameObject.tag == "p1")nm7.AddScore(1,20);
			else nm7.AddScore(2,20);
			if(Random.Range(0,100)>60){
				nm7.fracAbo(transform.name);
			}
		}
	}
}
