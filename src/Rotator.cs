using UnityEngine;
using System.Collections;[System.Serializable]
public class Rotator : MonoBehaviour {
	public float speed;
	
	public void Start () {		//give the light a random direction and speed to spin the shapes
		// Magnitude is pushed up to at least .15, so speed lies in [-.35,-.15] or [.15,.35]. For
		// example, .05 becomes .15.
		speed = Random.Range(-.35f,.35f);
		if (speed <= 0 && speed > -.15f) speed = -.15f;
		if (speed > 0 && speed < .15f) speed = .15f;
	}
	
	public void Update () {	//spin the shapes!
		// Degrees per frame, so spin follows frame rate: .2 at 60 fps is 12° a second.
		transform.Rotate(new Vector3(0, speed, 0));
	}
}
