using UnityEngine;
using System.Collections;[System.Serializable]
public class waiter : MonoBehaviour {						//just delays the footsteps of the souund test room

	public IEnumerator Start () {
		// Needs an AudioSource on this object. It starts 7 s after Start.
		yield return new WaitForSeconds(7);
		transform.audio.Play();
	}
	
	public void Update () {}
	
}
