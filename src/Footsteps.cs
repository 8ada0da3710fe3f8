/*
 * Footsteps on a loop: after a first wait of 120 to 199 seconds, Start stops the beat object's
 * audio, plays this object's audio at volume 0.15, waits 3 to 74 seconds, then sets fade so that
 * Update eases the volume down for 10 seconds before the sound is stopped.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Footsteps : MonoBehaviour
{
	public int sounder;
	public int fade;
	public GameObject beat;
	public int stopped;
	
	public IEnumerator Start()
	{
		int waiting = 0;
		
		yield return new WaitForSeconds(Random.Range(120, 200));
		
		while(waiting == 0)
		{
			yield return new WaitForSeconds(2);
			
			beat.audio.Stop();
			audio.volume = 0.15f;
			audio.Play();
			stopped = 0;
			
			yield return new WaitForSeconds(Random.Range(3, 75));
			
			fade = 1;
			
			yield return new WaitForSeconds(10);
			
			audio.Stop();
			fade = 0;
			
			yield return new WaitForSeconds(Random.Range(60, 200));
		}
	}
	
	public void Update()
	{
		if(fade == 1)
			audio.volume = Mathf.Lerp(audio.volume, 0, Time.deltaTime / 3);
		
		// When this audio stops, the beat audio is restarted just once, because stopped stays 1
		// until Start plays the footsteps again.
		if(!audio.isPlaying)
		{
			if(stopped == 0)
			{
				beat.audio.Play();
				stopped = 1;
			}
		}
	}
}
