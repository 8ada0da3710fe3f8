using UnityEngine;
using System.Collections;[System.Serializable]
public class lightStay : MonoBehaviour {			//for getting light to wander away from the player for a while, an idea that didn't really get finished :D
	
	public GameObject cam;	public Vector3 pos;
	
	public IEnumerator Start () {
		// "Wander" is 0 for the first 150 s of this object's life, then 1.
		PlayerPrefs.SetInt("Wander", 0);			//light was said to wander elsewhere and come back, but this seems too far away for players 
		cam = GameObject.Find("Main Camera");		//and they potentialy hang around waiting for it to return when not going to happen
		pos = new Vector3(cam.transform.localPosition.x -120, cam.transform.localPosition.y +15, cam.transform.position.z +35);
		yield return new WaitForSeconds(150);
		PlayerPrefs.SetInt("Wander", 1);
	}
	
	public void Update () {
		// Offsets are along world axes (x -150, y +20, z +35), so the light does not turn with the
		// camera.
		pos = new Vector3(cam.transform.position.x -150, cam.transform.position.y +20, cam.transform.position.z +35);
		transform.position = pos;
	}
}
