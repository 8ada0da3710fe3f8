/*
 * Drives a level in which the camera has to keep lightA in view. Start resets the shared flags,
 * colours the point light and records the starting distance from lightA, then sets begin after 0.5
 * seconds and beginNow after 7 more. In Update, lightA is pushed or pulled along its forward ray
 * and the far clip plane adjusts to the frame time. While begin is 1, the light and the background
 * brighten when the light is seen, and darken when it is not. NextLevel and EndLevel both wait 2
 * seconds, write the saved progress and load scene 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IsLightVisible : MonoBehaviour
{
	public Transform lightA;
	public Transform hitter;		
	public int begin;
	public int aiPersonality;
	public int gameLevel;
	public int camfield;
	public Transform whichHit;
	public float smooth;
	public float rayDis = 150f;
	public int beginNow;
	public int wander;
	public Vector3 origin;
	public int mode;
	public float distV;
	public float dist;
	public int house;
	public GameObject lightColour;
	
	public IEnumerator Start()
	{
		PlayerPrefs.SetInt("Wander", 0);
		PlayerPrefs.SetInt("MenuPress", 0);
		
		lightColour = GameObject.Find("Point light");
		
		if(house != 1)
		lightColour.light.color = new Color(0.3f, 0.1f, 0.1f);
		
		lightColour.light.intensity = 6;
		
		origin = lightA.position;
		
		distV = Vector3.Distance (origin, transform.position);
		
		Vector3 scale = transform.localScale;
		scale.y = 4;
		transform.localScale = scale;
		
		int timesPlayed = PlayerPrefs.GetInt("TimesPlayed");
		PlayerPrefs.SetInt("TimesPlayed", timesPlayed + 1);
		
		aiPersonality = PlayerPrefs.GetInt("Personality");
		
		transform.camera.farClipPlane = 150;
			
		yield return new WaitForSeconds (0.5f);
		
		begin = 1;
		
		smooth = transform.camera.farClipPlane;
		transform.LookAt (lightA);
		
		yield return new WaitForSeconds (7);
		
		beginNow = 1;
	}
	
	public void Update() 
	{
		dist = Vector3.Distance (origin, transform.position);
		
		if(dist < distV && dist > 200 && mode != 1) distV = dist;
		
		// Only mode 1 reads the shared Wander flag, which Start cleared. Other modes keep the
		// inspector value, so a wander of 1 ends the level straight away.
		if(mode == 1) wander = PlayerPrefs.GetInt("Wander");
		if(wander == 1) {
			begin = 2;
			StartCoroutine(NextLevel());
		}
		
		
		int menuPress = PlayerPrefs.GetInt("MenuPress");
		
		if(menuPress == 1) {
			StartCoroutine(EndLevel());
			begin = 2;
		}
		
		Vector3 forward = lightA.TransformDirection (Vector3.forward);
		RaycastHit forwardHit = new RaycastHit();
		// A forward hit on this object beyond 200 units lowers rayDis to that distance, but only
		// while rayDis is above 205, and outside mode 1 it moves lightA 3 units forward. A nearer
		// hit eases lightA back toward origin.
		if (Physics.Raycast (lightA.position, forward, out forwardHit, 1000)) { if(forwardHit.transform == transform) {
		if(forwardHit.distance > 200) {
		if(rayDis > forwardHit.distance && rayDis > 205) rayDis = forwardHit.distance;
		if(mode != 1) lightA.Translate (Vector3.forward * 3);
		} else if(forwardHit.distance < 1000 && mode != 1) lightA.position = Vector3.Lerp(lightA.position, origin, Time.deltaTime / 10);
		}}
		
		// smooth is the target for the far clip plane. It drops by 5 each frame when deltaTime is
		// over 0.1 (below 10 fps), drops by 1 when it is over 0.07, and rises by 1 when it is
		// under 0.04 (above 25 fps).
		if(Time.deltaTime > 0.1f) smooth -= 5;
		else if(Time.deltaTime > 0.07f) smooth -= 1;
		else if(Time.deltaTime < 0.04f) smooth += 1;
		
		transform.camera.farClipPlane = Mathf.Lerp(transform.camera.farClipPlane, smooth, Time.deltaTime);
		
		if(begin == 1) {
			
			if(camfield == 0) transform.camera.fieldOfView = Mathf.Lerp(transform.camera.fieldOfView, 60, Time.deltaTime * 4);
			
			if(transform.camera.fieldOfView > 59) camfield = 1;
			
			lightA.LookAt (transform);
			Vector3 fwd = lightA.TransformDirection (Vector3.forward);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast (lightA.position, fwd, out hit, rayDis)) { hitter = hit.transform; }
			else hitter = lightA;
		
			// The light counts as seen when three things hold. Some camera renders lightA, the ray
			// from lightA reaches whichHit, and the current distance is no more than 30 units
			// beyond distV.
			if(lightA.renderer.isVisible && hitter == whichHit && distV >= dist - 30)
			{
				PlayerPrefs.SetInt("LV", 0);
				beginNow = 1;
				Color lightCol = lightColour.light.color;
				// Lerp by deltaTime/3 closes a fraction of the gap each frame. At deltaTime 0.03,
				// green moves 1% of the way toward 0.1.
				lightCol.g = Mathf.Lerp(lightCol.g, 0.1f, Time.deltaTime / 3);
				lightCol.b = Mathf.Lerp(lightCol.b, 0.1f, Time.deltaTime / 3);
				
				if(house != 1) lightCol.r = Mathf.Lerp(lightCol.r, 0.3f, Time.deltaTime / 1.5f);
				else lightCol.r = Mathf.Lerp(lightCol.r, 0.1f, Time.deltaTime / 3);
				lightColour.light.color = lightCol;
				
				Color backCol = transform.camera.backgroundColor;
				backCol.g = Mathf.Lerp(backCol.g, 1, Time.deltaTime / 3);
				backCol.b = Mathf.Lerp(backCol.b, 1, Time.deltaTime / 3);
				
				if(house != 1)
				backCol.r = Mathf.Lerp(backCol.r, 1, Time.deltaTime / 1.5f);
				else backCol.r = Mathf.Lerp(backCol.r, 1, Time.deltaTime / 3);
				transform.camera.backgroundColor = backCol;
				
				if(hit.distance < 4) { begin = 2; StartCoroutine(NextLevel());  }
			}
			else if(beginNow == 1)
			{
				// LV 1 is the flag that PlatformMoverLightOnly reads to start moving. Darkening
				// uses deltaTime*2, much faster than brightening, and outside the house red fades
				// more slowly, at /1.25.
				PlayerPrefs.SetInt("LV", 1);
				Color lightCol = lightColour.light.color;
				lightCol.g = Mathf.Lerp(lightCol.g, 0, Time.deltaTime * 2);
				lightCol.b = Mathf.Lerp(lightCol.b, 0, Time.deltaTime * 2);
				
				if(house != 1)
				lightCol.r = Mathf.Lerp(lightCol.r, 0, Time.deltaTime / 1.25f);
				else lightCol.r = Mathf.Lerp(lightCol.r, 0, Time.deltaTime * 2);
				lightColour.light.color = lightCol;
				
				Color backCol = transform.camera.backgroundColor;
				backCol.g = Mathf.Lerp(backCol.g, 0, Time.deltaTime * 2);
				backCol.b = Mathf.Lerp(backCol.b, 0, Time.deltaTime * 2);
				
				if(house != 1)
				backCol.r = Mathf.Lerp(backCol.r, 0, Time.deltaTime / 1.25f);
				else backCol.r = Mathf.Lerp(backCol.r, 0, Time.deltaTime * 2);
				transform.camera.backgroundColor = backCol;
			}
			
			// Once the background red is below 0.05 the level ends, and begin 2 stops any further
			// colour changes.
			if(transform.camera.backgroundColor.r < 0.05f)
			{
				StartCoroutine(EndLevel());
				begin = 2;
			}
		}
		else
		{
			// Both before begin is set and after an ending has started, the field of view narrows
			// toward 0.01 while the camera stays aimed at lightA.
			transform.camera.fieldOfView = Mathf.Lerp(transform.camera.fieldOfView, 0.01f, Time.deltaTime * 4);
			transform.LookAt (lightA);
		}
		
		// Pressing P resets the saved level progress to 0.
		if (Input.GetKeyDown ("p")) PlayerPrefs.SetInt("Level", 0);
	}
	
	/// <summary>
	/// The level is advanced only in mode 1 and outside the house. A Personality of -1 marks that
	/// the level ended without reaching the light.
	/// </summary>
	public IEnumerator EndLevel ()
	{
		yield return new WaitForSeconds (2);
		
		PlayerPrefs.SetInt("Personality", -1);	
		
		if(mode == 1 && house != 1) PlayerPrefs.SetInt("Level", gameLevel + 1);
		
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Reaching the light sets Personality to 1 and advances the level outside the house.
	/// </summary>
	public IEnumerator NextLevel ()
	{
		yield return new WaitForSeconds (2);
		
		PlayerPrefs.SetInt("Personality", 1);
		
		if(house != 1) PlayerPrefs.SetInt("Level", gameLevel + 1);

		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// A collider named LightA that touches this object ends the level just as reaching the light
	/// does.
	/// </summary>
	public void OnTriggerEnter (Collider other)
	{
		if(other.transform.name == "LightA")
		{
			begin = 2;
			StartCoroutine(NextLevel());
		}
	}
}
