using UnityEngine;
using System.Collections;[System.Serializable]
public class Level0 : MonoBehaviour {		//Mike's introductory dialog
	public GameObject subtitle;		public TextMesh subText;		public float speech; 		public int speak;
	
	public void Start () {
		subtitle = GameObject.Find("Text");		subText = subtitle.GetComponent("TextMesh") as TextMesh;
		subText.text = "Look at the light, pretty one.";				//set the first chat for the level
	}
	
	public void Update () {
		// speech never resets. speak is what stops each threshold firing more than once.
		speech += Time.deltaTime;				//count how long Mike has been talking

		// Each line shows for 5 s and each blank for 3 s: the first line 0-5 s, blank 5-8, next
		// line 8-13, and so on. Once speak reaches 9, nothing else fires.
		if(speech > 5 && speak == 0)
			NewText();			//this is just a chain of pauses and speech so we get Mike talking
		if(speech > 8 && speak == 1)
			NewText();
		if(speech > 13 && speak == 2)
			NewText();
		if(speech > 16 && speak == 3)
			NewText();
		if(speech > 21 && speak == 4)
			NewText();
		if(speech > 24 && speak == 5)
			NewText();
		if(speech > 29 && speak == 6)
			NewText();
		if(speech > 32 && speak == 7)
			NewText();
		if(speech > 37 && speak == 8)
			NewText();		//overkill with repeating ( if)s, but it makes it pretty clear what's happening :)
	}
	
	/// <summary>
	/// Even steps clear the text and odd steps show the next line. Changing the order means
	/// changing the matching thresholds in Update.
	/// </summary>
	public void NewText () {		//say something, stay quiet, say something, be quiet - this just keeps track of what should happen next
		if(speak == 0)
			subText.text = string.Empty;
		if(speak == 1)
			subText.text = "Just come up the ramp. Keep looking at the light.";
		if(speak == 2)
			subText.text = string.Empty;		
		if(speak == 3)
			subText.text = "As far as you're concerned. I AM the light.";
		if(speak == 4)
			subText.text = string.Empty;
		if(speak == 5)
			subText.text = "When you get here just jump across to me.";
		if(speak == 6)
			subText.text = string.Empty;
		if(speak == 7)
			subText.text = "Keep looking at me though. I'll get upset if you don't.";
		if(speak == 8)
			subText.text = string.Empty;
		
		speak++;
	}
}
