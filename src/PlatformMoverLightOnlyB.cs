/*
 * Moves a platform back and forth along one axis, between its start position and a point climb
 * units away, but only while the shared "LV" preference is 0. Start's coroutine flips mode between
 * paired values every 6 seconds, and Update eases the platform toward the target that mode picks.
 */
using UnityEngine;
using System.Collections;[System.Serializable]
public class PlatformMoverLightOnlyB : MonoBehaviour {
	public int mode;	public float xPos;	public float yPos;	public float zPos;
	public float climb;	public int lightX;
	
	public IEnumerator Start () {
		var move = 1;
		xPos = transform.position.x;
		yPos = transform.position.y;
		zPos = transform.position.z;
		
		while (move == 1) {		//alternate up and down every 6 seconds		
			// The 6-second wait begins only while lightX is 0, but the flip after it happens
			// whatever lightX has become in the meantime. A mode outside 0-5 is never flipped.
			if(lightX == 0) {
				yield return new WaitForSeconds(6);
				if(mode == 1)			//up
					mode=0;
				else if(mode == 0)		//down
					mode=1;
				else if(mode == 2)		//left
					mode=3;
				else if(mode == 3)		//right
					mode=2;
				else if(mode == 4)		//left
					mode=5;
				else if(mode == 5)		//right
					mode=4;				
			}
			yield return null;
		}
	}
	
	public void Update () { 		// moving the platform parallel to the cam	
		lightX = PlayerPrefs.GetInt("LV");			// Keep watch for the light!
		if(lightX == 0){
			// Lerp by Time.deltaTime closes that fraction of the remaining gap each frame, about
			// 1/60 at 60 fps, so the platform eases in and never quite arrives. Mode 0 and any
			// unlisted mode fall through to the final branch.
			if(mode==1)						//up
				transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, yPos+climb, Time.deltaTime), transform.position.z);
			else if(mode==2)				//left
				transform.position = new Vector3(Mathf.Lerp(transform.position.x, xPos+climb, Time.deltaTime), transform.position.y, transform.position.z);
			else if(mode==3)				//right
				transform.position = new Vector3(Mathf.Lerp(transform.position.x, xPos, Time.deltaTime), transform.position.y, transform.position.z);
			else if(mode==4)				//forward
				transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Lerp(transform.position.z, zPos+climb, Time.deltaTime));
			else if(mode==5)				//backward
				transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Lerp(transform.position.z, zPos, Time.deltaTime));	
			else							//down	
				transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, yPos, Time.deltaTime), transform.position.z);
		}
	}
}
