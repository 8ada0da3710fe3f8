using UnityEngine;
using System.Collections;[System.Serializable]
public class SplashLevelLoader : MonoBehaviour {			//loads the first level after 5 seconds
	
	public IEnumerator Start () {
		yield return new WaitForSeconds (5);
		// Loads build index 1, so the first level must sit at index 1 in the build settings.
		Application.LoadLevel(1);		// I know I know, SceneManagement is waaaay better now, but we really needed this to work and I figure this way is imperviuos to future updates
	}								//... another month gone by though, so maybe not!
		
	public void Update () {}
}
