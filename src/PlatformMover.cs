/*
 * The platform moves back and forth on one axis. Start records the starting position, and every 6
 * seconds it flips mode within its pair (0/1, 2/3 or 4/5). Update eases the matching axis toward
 * either start plus climb or the start value.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlatformMover : MonoBehaviour
{
	public int mode;
	public float xPos;
	public float yPos;
	public float zPos;
	public float climb;
	
	public IEnumerator Start()
	{
		int move = 1;
		
		xPos = transform.position.x;
		yPos = transform.position.y;
		zPos = transform.position.z;
		
		while(move == 1)
		{
			yield return new WaitForSeconds(6);
			
			// Pairs never mix, so a platform keeps to the axis set by its initial mode.
			if(mode == 1) mode = 0;
			else if(mode == 0) mode = 1;
			
			else if(mode == 2) mode = 3;
			else if(mode == 3) mode = 2;
			
			else if(mode == 4) mode = 5;
			else if(mode == 5) mode = 4;
			
			yield return null;
		}
	}
	
	public void Update()
	{		
		Vector3 pos = transform.position;
		
		// Lerp by deltaTime moves that fraction of the remaining gap; at deltaTime 0.02 that is
		// 2%. Mode 0 and any value outside 1 to 5 ease y back to its start.
		if(mode == 1) { pos.y = Mathf.Lerp(pos.y, yPos + climb, Time.deltaTime); }
		else if(mode == 2) { pos.x = Mathf.Lerp(pos.x, xPos + climb, Time.deltaTime); }
		else if(mode == 3) { pos.x = Mathf.Lerp(pos.x, xPos, Time.deltaTime); }
		else if(mode == 4) { pos.z = Mathf.Lerp(pos.z, zPos + climb, Time.deltaTime); }
		else if(mode == 5) { pos.z = Mathf.Lerp(pos.z, zPos, Time.deltaTime); }
		else pos.y = Mathf.Lerp(pos.y, yPos, Time.deltaTime);
		
		transform.position = pos;
	}
}
