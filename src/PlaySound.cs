/*
 * Schedules two randomly chosen ambient sounds for each level. Awake draws two picks from the same
 * 97-clip table, saving the first in whatA and leaving the second in what. Start's coroutine later
 * spawns each pick as a child of the camera, which relies on Unity running Awake before Start. The
 * second draw is independent of the first, so both picks can be the same clip. After spawning both
 * sounds the component destroys its own GameObject, so each instance plays its pair once.
 */
using UnityEngine;
using System.Collections;[System.Serializable]
public class PlaySound : MonoBehaviour {
	/// <summary>
	/// Prefab transforms assigned in the Inspector. Each is referenced only through the two lookup
	/// tables in Awake, where its single index gives it a 1-in-97 chance per draw.
	/// </summary>
	public Transform player;	public Transform ClipAA;	public Transform ClipAB;	public Transform ClipAC;
	public Transform ClipAD;	public Transform ClipAE;	public Transform ClipAF;	public Transform ClipAG;
	public Transform ClipAH; 	public Transform ClipAI;	public Transform ClipAJ;	public Transform ClipAK;
	public Transform ClipAL; 	public Transform ClipAM;	public Transform ClipBA;	public Transform ClipBB;
	public Transform ClipBC; 	public Transform ClipBD;	public Transform ClipBE;	public Transform ClipBF;
	public Transform ClipBG; 	public Transform ClipBH;	public Transform ClipBI;	public Transform ClipBJ;
	public Transform ClipBK; 	public Transform ClipBL;	public Transform ClipCA;	public Transform ClipCB;
	public Transform ClipCC;	public Transform ClipCD;	public Transform ClipCE;	public Transform ClipCF;
	public Transform ClipCG;	public Transform ClipCH;	public Transform ClipCI;	public Transform ClipCJ;
	public Transform ClipCK;	public Transform ClipCL;	public Transform ClipCM;	public Transform ClipCN;
	public Transform ClipCO;	public Transform ClipCP;	public Transform ClipCQ;	public Transform ClipCR;
	public Transform ClipCS; 	public Transform ClipEA;
	public Transform ClipFA;	public Transform ClipFB;	public Transform ClipFC;	public Transform ClipFD;
	public Transform ClipFE;	public Transform ClipFF;	public Transform ClipFG;	public Transform ClipFH;
	public Transform ClipFI;
	public Transform ClipGA;	public Transform ClipGB;	public Transform ClipGC;	public Transform ClipGD;
	public Transform ClipGE;
	public Transform ClipHA;	public Transform ClipHB;
	public Transform ClipIA;	public Transform ClipIB;	public Transform ClipIC;	public Transform ClipID;
	public Transform ClipIE;	public Transform ClipIF;	public Transform ClipIG;	public Transform ClipIH;
	public Transform ClipII;	public Transform ClipIJ;	public Transform ClipIK;
	public Transform ClipKA;	public Transform ClipKB; 	
	public Transform ClipLA; 	public Transform ClipLB; 	public Transform ClipLC;	public Transform ClipLD;
	public Transform ClipLE; 	public Transform ClipLF;	public Transform ClipLG;	public Transform ClipLH;
	public Transform ClipLI; 	public Transform ClipLJ; 	public Transform ClipLK;	public Transform ClipLL;
	public Transform ClipLM;	public Transform ClipLN; 	public Transform ClipLO; 
	public Transform ClipMA;
	public Transform ClipOA;
	public Transform ClipPA; 	public Transform ClipPB; 	public Transform ClipPC; 	public Transform ClipPD; 
	public Transform ClipPE;	public Transform ClipPF;
	
	public Transform PLOTA;		public Transform PLOTB;		public Transform PLOTC;		
	
	/// <summary>
	/// which holds the latest random index, what holds the clip from the most recent draw, and
	/// whatA keeps the first draw once the second draw overwrites what.
	/// </summary>
	public int which; 	public Transform what;	public Transform whatA;
	
	/// <summary>
	/// Runs before Start, so both clips are chosen and the camera is found before the coroutine
	/// needs them.
	/// </summary>
	public void Awake () {				// find the player at the start of the level
		player = GameObject.Find("Main Camera").transform;
		// The int Range gives 0-96, one value for each check below. Adding or removing a clip
		// means widening the Range and both tables to match.
		which = Random.Range(0,97);			//pick a sound at random
		// Each index maps to exactly one clip, so every value the draw can return assigns what.
		// The labels run in alphabetical groups except ClipFF, which sits at index 96 rather than
		// between ClipFE and ClipFG.
		if(which == 0) 	what=ClipAA;
		if(which == 1) 	what=ClipAB;
		if(which == 2)	what=ClipAC;
		if(which == 3)	what=ClipAD;
		if(which == 4)	what=ClipAE;
		if(which == 5) 	what=ClipAF;
		if(which == 6) 	what=ClipAG;
		if(which == 7) 	what=ClipAH;
		if(which == 8) 	what=ClipAI;
		if(which == 9) 	what=ClipAJ;
		if(which == 10) what=ClipAK;
		if(which == 11) what=ClipAL;
		if(which == 12) what=ClipAM;
		if(which == 13) what=ClipBA;
		if(which == 14) what=ClipBB;
		if(which == 15) what=ClipBC;
		if(which == 16) what=ClipBD;
		if(which == 17) what=ClipBE;
		if(which == 18) what=ClipBF;
		if(which == 19) what=ClipBG;
		if(which == 20) what=ClipBH;
		if(which == 21) what=ClipBI;
		if(which == 22) what=ClipBJ;
		if(which == 23) what=ClipBK;
		if(which == 24) what=ClipBL;
		if(which == 25) what=ClipCA;
		if(which == 26) what=ClipCB;
		if(which == 27) what=ClipCC;
		if(which == 28) what=ClipCD;
		if(which == 29) what=ClipCE;
		if(which == 30) what=ClipCF;
		if(which == 31) what=ClipCG;
		if(which == 32) what=ClipCH;
		if(which == 33) what=ClipCI;
		if(which == 34) what=ClipCJ;
		if(which == 35) what=ClipCK;
		if(which == 36) what=ClipCL;
		if(which == 37) what=ClipCM;
		if(which == 38) what=ClipCN;
		if(which == 39) what=ClipCO;
		if(which == 40) what=ClipCP;
		if(which == 41) what=ClipCQ;
		if(which == 42) what=ClipCR;
		if(which == 43) what=ClipCS;
		if(which == 44) what=ClipEA;
		if(which == 45) what=ClipFA;
		if(which == 46) what=ClipFB;
		if(which == 47) what=ClipFC;
		if(which == 48) what=ClipFD;
		if(which == 49) what=ClipFE;
		if(which == 50) what=ClipFG;
		if(which == 51) what=ClipFH;
		if(which == 52) what=ClipFI;
		if(which == 53) what=ClipGA;
		if(which == 54) what=ClipGB;
		if(which == 55) what=ClipGC;
		if(which == 56) what=ClipGD;
		if(which == 57) what=ClipGE;
		if(which == 58) what=ClipHA;
		if(which == 59) what=ClipHB;
		if(which == 60) what=ClipIA;
		if(which == 61) what=ClipIB;
		if(which == 62) what=ClipIC;
		if(which == 63) what=ClipID;
		if(which == 64) what=ClipIE;
		if(which == 65) what=ClipIF;
		if(which == 66) what=ClipIG;
		if(which == 67) what=ClipIH;
		if(which == 68) what=ClipII;
		if(which == 69) what=ClipIJ;
		if(which == 70) what=ClipIK;
		if(which == 71) what=ClipKA;
		if(which == 72) what=ClipKB;
		if(which == 73) what=ClipLA;
		if(which == 74) what=ClipLB;
		if(which == 75) what=ClipLC;
		if(which == 76) what=ClipLD;
		if(which == 77) what=ClipLE;
		if(which == 78) what=ClipLF;
		if(which == 79) what=ClipLG;
		if(which == 80) what=ClipLH;
		if(which == 81) what=ClipLI;
		if(which == 82) what=ClipLJ;
		if(which == 83) what=ClipLK;
		if(which == 84) what=ClipLL;
		if(which == 85) what=ClipLM;
		if(which == 86) what=ClipLN;
		if(which == 87) what=ClipLO;
		if(which == 88) what=ClipMA;
		if(which == 89) what=ClipOA;
		if(which == 90) what=ClipPA;
		if(which == 91) what=ClipPB;
		if(which == 92) what=ClipPC;
		if(which == 93) what=ClipPD;
		if(which == 94) what=ClipPE;
		if(which == 95) what=ClipPF;
		if(which == 96) what=ClipFF;
		
		// Copying here matters because the second table reassigns what, and without this copy the
		// first pick would be lost.
		whatA = what;				//keep this first sound in a different variable
		//reuse some of the code as another variable for the second sound
		which = Random.Range(0,97);			//pick a sound at random
		if(which == 0) 	what=ClipAA;
		if(which == 1) 	what=ClipAB;
		if(which == 2)	what=ClipAC;
		if(which == 3)	what=ClipAD;
		if(which == 4)	what=ClipAE;
		if(which == 5) 	what=ClipAF;
		if(which == 6) 	what=ClipAG;
		if(which == 7) 	what=ClipAH;
		if(which == 8) 	what=ClipAI;
		if(which == 9) 	what=ClipAJ;
		if(which == 10) what=ClipAK;
		if(which == 11) what=ClipAL;
		if(which == 12) what=ClipAM;
		if(which == 13) what=ClipBA;
		if(which == 14) what=ClipBB;
		if(which == 15) what=ClipBC;
		if(which == 16) what=ClipBD;
		if(which == 17) what=ClipBE;
		if(which == 18) what=ClipBF;
		if(which == 19) what=ClipBG;
		if(which == 20) what=ClipBH;
		if(which == 21) what=ClipBI;
		if(which == 22) what=ClipBJ;
		if(which == 23) what=ClipBK;
		if(which == 24) what=ClipBL;
		if(which == 25) what=ClipCA;
		if(which == 26) what=ClipCB;
		if(which == 27) what=ClipCC;
		if(which == 28) what=ClipCD;
		if(which == 29) what=ClipCE;
		if(which == 30) what=ClipCF;
		if(which == 31) what=ClipCG;
		if(which == 32) what=ClipCH;
		if(which == 33) what=ClipCI;
		if(which == 34) what=ClipCJ;
		if(which == 35) what=ClipCK;
		if(which == 36) what=ClipCL;
		if(which == 37) what=ClipCM;
		if(which == 38) what=ClipCN;
		if(which == 39) what=ClipCO;
		if(which == 40) what=ClipCP;
		if(which == 41) what=ClipCQ;
		if(which == 42) what=ClipCR;
		if(which == 43) what=ClipCS;
		if(which == 44) what=ClipEA;
		if(which == 45) what=ClipFA;
		if(which == 46) what=ClipFB;
		if(which == 47) what=ClipFC;
		if(which == 48) what=ClipFD;
		if(which == 49) what=ClipFE;
		if(which == 50) what=ClipFG;
		if(which == 51) what=ClipFH;
		if(which == 52) what=ClipFI;
		if(which == 53) what=ClipGA;
		if(which == 54) what=ClipGB;
		if(which == 55) what=ClipGC;
		if(which == 56) what=ClipGD;
		if(which == 57) what=ClipGE;
		if(which == 58) what=ClipHA;
		if(which == 59) what=ClipHB;
		if(which == 60) what=ClipIA;
		if(which == 61) what=ClipIB;
		if(which == 62) what=ClipIC;
		if(which == 63) what=ClipID;
		if(which == 64) what=ClipIE;
		if(which == 65) what=ClipIF;
		if(which == 66) what=ClipIG;
		if(which == 67) what=ClipIH;
		if(which == 68) what=ClipII;
		if(which == 69) what=ClipIJ;
		if(which == 70) what=ClipIK;
		if(which == 71) what=ClipKA;
		if(which == 72) what=ClipKB;
		if(which == 73) what=ClipLA;
		if(which == 74) what=ClipLB;
		if(which == 75) what=ClipLC;
		if(which == 76) what=ClipLD;
		if(which == 77) what=ClipLE;
		if(which == 78) what=ClipLF;
		if(which == 79) what=ClipLG;
		if(which == 80) what=ClipLH;
		if(which == 81) what=ClipLI;
		if(which == 82) what=ClipLJ;
		if(which == 83) what=ClipLK;
		if(which == 84) what=ClipLL;
		if(which == 85) what=ClipLM;
		if(which == 86) what=ClipLN;
		if(which == 87) what=ClipLO;
		if(which == 88) what=ClipMA;
		if(which == 89) what=ClipOA;
		if(which == 90) what=ClipPA;
		if(which == 91) what=ClipPB;
		if(which == 92) what=ClipPC;
		if(which == 93) what=ClipPD;
		if(which == 94) what=ClipPE;
		if(which == 95) what=ClipPF;
		if(which == 96) what=ClipFF;
	}
		
	/// <summary>
	/// Runs once per level: wait, play the second pick, wait longer, play the first pick, then
	/// remove this object.
	/// </summary>
	public IEnumerator Start () {
		// The integer Range overload returns 15-59, so the first sound starts between 15 and 59
		// whole seconds into the level.
		yield return new WaitForSeconds(Random.Range(15,60));							
		// The clone is placed at the camera with up to 0.1 units of random sideways offset and
		// parented to the camera so it moves with the player. This first spawn uses what, which is
		// Awake's second draw.
		var doIt = (GameObject) Instantiate(what.gameObject, player.position+ new Vector3(Random.Range(-0.1f,0.1f),0,0), what.rotation);
		doIt.transform.parent = player;
		// A further 60-299 seconds, so the second sound lands between 75 and 358 seconds after
		// Start begins; waits of 20 and 100, for example, put it at 120 s.
		yield return new WaitForSeconds(Random.Range(60,300));
		// player.position is read again here, so the second sound spawns wherever the camera is
		// now, not where it was for the first.
		doIt = (GameObject) Instantiate(whatA.gameObject, player.position+ new Vector3(Random.Range(-0.1f,0.1f),0,0), whatA.rotation);
		doIt.transform.parent = player;
		// Destroying the host object ends this coroutine. The spawned sounds are parented to the
		// camera rather than to this object, so they stay.
		Destroy(gameObject);	
	}
}
