/*
 * Menu scene: Start reads the saved progress and shows one tally mark for each level completed.
 * Each frame, Update reads the shared APress and bought flags, picks a prompt from progress and
 * purchase state, and on a press starts LoadIt. LoadIt narrows the camera and then loads the
 * chosen level scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelLoader : MonoBehaviour
{
	public int lastLevel;
	public float timer;
	public int intTimer;
	public int timesPlayed;
	public int levelsComplete;
	
	public Transform textstuff;
	public int bought;
	
	public Transform tallyA1;
	public Transform tallyA2;
	public Transform tallyA3;
	public Transform tallyA4;
	public Transform tallyA5;
	public Transform tallyA6;
	
	public Transform tallyB1;
	public Transform tallyB2;
	public Transform tallyB3;
	public Transform tallyB4;
	public Transform tallyB5;
	public Transform tallyB6;
	
	public Transform tallyC1;
	public Transform tallyC2;
	public Transform tallyC3;
	public Transform tallyC4;
	public Transform tallyC5;
	public Transform tallyC6;
	
	public Transform tallyD1;
	public Transform tallyD2;
	public Transform tallyD3;
	public Transform tallyD4;
	public Transform tallyD5;
	public Transform tallyD6;
	
	public Transform tallyE1;
	public Transform tallyE2;
	public Transform tallyE3;
	public Transform tallyE4;
	public Transform tallyE5;
	public Transform tallyE6;
	
	public int cam;
	
	public void Start()
	{		
		bought = PlayerPrefs.GetInt("bought");
	
		timesPlayed = PlayerPrefs.GetInt("TimesPlayed");
		levelsComplete = PlayerPrefs.GetInt("Level");
		
		timer = timesPlayed * 4;
		
		transform.camera.fieldOfView = 1;
		
		if(timer < 20) timer = 0;
		if(timer > 60) timer = 60;
		
		// Marks go row A to E and then column 1 to 6, and mark k appears once levelsComplete is at
		// least k+2. With levelsComplete 8 that gives A1 to E1 plus A2, six marks.
		if(levelsComplete > 2) tallyA1.renderer.enabled = true;
		if(levelsComplete > 3) tallyB1.renderer.enabled = true;
		if(levelsComplete > 4) tallyC1.renderer.enabled = true;
		if(levelsComplete > 5) tallyD1.renderer.enabled = true;
		if(levelsComplete > 6) tallyE1.renderer.enabled = true;
		
		if(levelsComplete > 7) tallyA2.renderer.enabled = true;
		if(levelsComplete > 8) tallyB2.renderer.enabled = true;
		if(levelsComplete > 9) tallyC2.renderer.enabled = true;
		if(levelsComplete > 10) tallyD2.renderer.enabled = true;
		if(levelsComplete > 11) tallyE2.renderer.enabled = true;
		
		if(levelsComplete >= 13) tallyA3.renderer.enabled = true;
		if(levelsComplete >= 14) tallyB3.renderer.enabled = true;
		if(levelsComplete >= 15) tallyC3.renderer.enabled = true;
		if(levelsComplete >= 16) tallyD3.renderer.enabled = true;
		if(levelsComplete >= 17) tallyE3.renderer.enabled = true;
		
		if(levelsComplete >= 18) tallyA4.renderer.enabled = true;
		if(levelsComplete >= 19) tallyB4.renderer.enabled = true;
		if(levelsComplete >= 20) tallyC4.renderer.enabled = true;
		if(levelsComplete >= 21) tallyD4.renderer.enabled = true;
		if(levelsComplete >= 22) tallyE4.renderer.enabled = true;
		
		if(levelsComplete >= 23) tallyA5.renderer.enabled = true;
		if(levelsComplete >= 24) tallyB5.renderer.enabled = true;
		if(levelsComplete >= 25) tallyC5.renderer.enabled = true;
		if(levelsComplete >= 26) tallyD5.renderer.enabled = true;
		if(levelsComplete >= 27) tallyE5.renderer.enabled = true;
		
		if(levelsComplete >= 28) tallyA6.renderer.enabled = true;
		if(levelsComplete >= 29) tallyB6.renderer.enabled = true;
		if(levelsComplete >= 30) tallyC6.renderer.enabled = true;
		if(levelsComplete >= 31) tallyD6.renderer.enabled = true;
		if(levelsComplete >= 32) tallyE6.renderer.enabled = true;
		
		timer = 0;
	}
	
	public void Update()
	{
		int apress = PlayerPrefs.GetInt("APress");
		bought = PlayerPrefs.GetInt("bought");
		
		// The camera opens from the field of view of 1 set in Start toward 60. Once LoadIt sets
		// cam, it narrows back toward 1 during the one-second wait.
		if(cam == 0)
		transform.camera.fieldOfView = Mathf.Lerp(transform.camera.fieldOfView, 60, Time.deltaTime);
		else transform.camera.fieldOfView = Mathf.Lerp(transform.camera.fieldOfView, 1, Time.deltaTime * 3);
		
		// Below 7 levels, pressing plays. From 7 to 14 levels without a purchase, a press sets the
		// purchase key and Buying once, and Buying stays 1 so later presses do nothing. From 15
		// levels up without a purchase, no load is offered. A bought state always allows play.
		if(bought == 0)
		{
			if(timer > 0)
			timer -= Time.deltaTime;
		
			intTimer = (int)timer;
						
			if(levelsComplete < 7) intTimer = 0;
			
			if(levelsComplete < 7)
			{
				TextUpdateA();
				
				if(apress == 1) StartCoroutine(LoadIt());
			}
			else if(levelsComplete < 15)
			{
				if(bought == 0)
				{
					TextUpdateB();
					
					int iGo = PlayerPrefs.GetInt("Buying");
					
					if(iGo == 0 && apress == 1)
					{
						PlayerPrefs.SetInt("com-examplemaker-litl-chapter2", 1);
						PlayerPrefs.SetInt("Buying", 1);
						
						apress = 2;
					}
				}
				else
				{
					TextUpdateA();
					
					if(apress == 1) StartCoroutine(LoadIt());
				}
			}
			else
			{
				TextUpdateC();
			}
		}
		else // if bought == 1
		{
			TextUpdateA();
				
			if(apress == 1) StartCoroutine(LoadIt());
		}
	}
	
	/// <summary>
	/// With no saved progress, LoadIt loads scene 2. Otherwise Random.Range(0, 1000) returns 0 to
	/// 999, so 900 of the 1000 values load the scene numbered levelsComplete and the other 100 load
	/// scene 21.
	/// </summary>
	public IEnumerator LoadIt()
	{
		cam = 1;
	
		yield return new WaitForSeconds(1);
		
		if(levelsComplete != 0)
		{
			int house = Random.Range(0, 1000);
			
			if (house < 900)
			Application.LoadLevel(levelsComplete);
			else Application.LoadLevel(21);
		}
		else Application.LoadLevel(2);
	}
	
	public void TextUpdateA()
	{		
		// The TextMesh is looked up by type name on each call, and textstuff must carry one.
		TextMesh tx = (TextMesh)textstuff.GetComponent("TextMesh");
		
		tx.text = "Press O to Play";
	}
	
	public void TextUpdateB()
	{		
		TextMesh tx = (TextMesh)textstuff.GetComponent("TextMesh");
		
		tx.text = "Press O to Buy the next\nchapter for $0.99";
	}
	
	public void TextUpdateC()
	{
		TextMesh tx = (TextMesh)textstuff.GetComponent("TextMesh");
		
		tx.text = "Chapter 3 will be\navailable soon";
	}
}
