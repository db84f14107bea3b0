using UnityEngine;

public class fracObj : MonoBehaviour {
	int mainCnt = 0;
	newMain7 nm7;
	// Use this for initialization
	void Start () {
		nm7 = FindObjectOfType<newMain7>();
	}
	
	// Update is called once per frame
	void Update () {
		mainCnt ++;
		// Pieces are removed after 1000 frames, about 17 seconds at 60 fps.
		if(mainCnt>=1000)nm7.destroyFrac(transform.name);
	}
}
