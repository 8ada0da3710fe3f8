/*
 * Plays one of five cry sounds when a level begins by spawning its prefab on the camera.
 */
using UnityEngine;
using System.Collections;[System.Serializable]
public class PlayCry : MonoBehaviour {
	public Transform player;	public Transform ClipAA;	public Transform ClipAB;	public Transform ClipAC;
	public Transform ClipAD;	public Transform ClipAE;  public int which; 	
	public Transform what;
	
	public void Awake () {				// find the player at the start of the level
		player = GameObject.Find("Main Camera").transform;
		// Range(0,50) yields 0-49, so each clip owns ten values, a 20% chance apiece.
		which = Random.Range(0,50);			//pick a sound at random
		if(which < 10)
			what = ClipAA;
		else if(which < 20)
			what = ClipAB;
		else if(which < 30)
			what = ClipAC;
		else if(which < 40)
			what = ClipAD;
		else 
			what = ClipAE;
	
		// The clone sits at the camera, nudged sideways at random, and is parented to it so it
		// follows the view.
		var doIt = (GameObject) Instantiate(what.gameObject, player.position+ new Vector3(Random.Range(-0.1f,0.1f),0,0), what.rotation);
		doIt.transform.parent = player;	
	}
}
