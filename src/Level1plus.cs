using UnityEngine;
using System.Collections;[System.Serializable]
public class Level1plus : MonoBehaviour {		//Mike chats to you for a couple of lines before you meet him
	public GameObject subtitle;		public TextMesh subText;		public float speech; 		public int speak;
	/// <summary>
	/// UnityScript Arrays hold objects, so entries are turned into strings when shown.
	/// </summary>
	public int personality;			public int spCount;		public UnityScript.Lang.Array NormalLines = new UnityScript.Lang.Array();		public UnityScript.Lang.Array DarkLines = new UnityScript.Lang.Array();
	
	public void Start () {
		NormalLines = new UnityScript.Lang.Array(new string[]{"Come to me my dear.", "You're mine for as long as I choose.", "You're so beautiful.", "I'm so glad we're together. I need you.", "I will eat you from the inside.", "I am your world. Your route to pleasure. I control you.", "You want it, don't you? You want to be near me.", "Don't be scared, just do what I tell you.", "You know you'll come. You can't help yourself.", "Give yourself to me.", "I'll make you feel special.", "I can smell your scent.", "You just keep coming back for more don't you? You love this.", "People have an amazing ability to redefine themselves.", "You can make entire worlds in your head to hide from the truth.", "Please me, or I kill you. Do as I say, when I say.", "Your face is so kind... I want to cut it.", "My little pet, so obedient.", "You're like a rat in my cage.", "Push a button, get a reward.","Your life used to be so hard, now it's easy.","All your old problems gone, taken away by me. Aren't I good to you?","Your life was full of choices, so difficult. I made it all go away.","Choices are so hard to amke, so I made some for you.","Your life is so simple now, just look at me, and come to me.","Maybe you need some more training?","Always look to me. Don't run away. I'm your everything.","Why do I keep you alive?","I imagine you think I'm a monster. You'll love me, in time.", "Why don't you get cleaned up?"});
		DarkLines = new UnityScript.Lang.Array(new string[]{"People have an amazing ability to redefine themselves.", "You can make entire worlds in your head to hide from the truth.", "Please me, or I kill you. Do as I say, when I say.", "Your face is so kind... I want to cut it.", "My little pet, so obedient.", "You're like a rat in my cage.", "Push a button, get a reward.","Your life used to be so hard, now it's easy.","All your old problems gone, taken away by me. Aren't I good to you?","Your life was full of choices, so difficult. I made it all go away.","Choices are so hard to amke, so I made some for you.","Your life is so simple now, just look at me, and come to me.","Maybe you need some more training?","Always look to me. Don't run away. I'm your everything.","Why do I keep you alive?","I imagine you think I'm a monster. You'll love me, in time.", "Why don't you get cleaned up?", "Do you think this is a game? You think you play me?", "You think you can run away?", "I hate you!", "You disgust me!", "Dirty, filthy whore!", "Get over here!", "You disgusting piece of meat.", "You need me more than I need you.","You need me for everything. You're useless." });
		// The int Range excludes the max, so the first line comes after 15-29 s and later gaps are
		// 30-44 s.
		spCount = Random.Range( 15 , 30 );			//simplest random delay to count for inbetween messages
		// -1 picks DarkLines. Any other value, including 0 when the key is missing, picks
		// NormalLines.
		personality = PlayerPrefs.GetInt("Personality");	//make sure Mike's at his charming best
		subtitle = GameObject.Find("Text");	subText = subtitle.GetComponent("TextMesh") as TextMesh;
		subText.text = string.Empty;			//set up the subtitles
		// Cleared right after reading, so later levels see 0 unless it is set again.
		PlayerPrefs.SetInt("Personality", 0);		//now that your personality is saved, reset it
	}
	
	public void Update () {
		speech += Time.deltaTime;			//count how long you've been handcuffed

		if(speech > spCount)				//wait for a pause then make Mike chat for 5 seconds
		{
			// StartCoroutine runs NewText up to its first yield at once, so it sees speak before
			// this increment. Values 0-6 each show a line, seven in all.
			StartCoroutine(NewText());		speech = 0;		speak++;
		}
	}
	
	public IEnumerator NewText () {
		
		var choice = 0;
		
		if (speak < 7)			//6 things mike says, then he's silent, this is just a safeguard so he doesn't drone on to bore the player to tears
		{		
			if (personality == -1)
			{		//depend on personality set in previous level, pick a sentence at random for some variety
				// Range(0, length) yields a valid index 0 to length-1. Both arrays must stay
				// non-empty, or indexing throws.
				choice = Random.Range(0, DarkLines.length);
				subText.text = string.Empty + DarkLines[choice];
			}
			else
			{
				choice = Random.Range(0, NormalLines.length);
				subText.text = string.Empty + NormalLines[choice];
			}
			
			// The gap is counted from when this line starts, so the 5 s of talking falls inside
			// it. Gaps of at least 30 s mean lines never overlap.
			spCount = Random.Range( 30 , 45 );		//new inbetween pause time
			
			yield return new WaitForSeconds(5);		//talk for 5 seconds, blank then start counting for the next talk
			subText.text = string.Empty;
		}
	}
}
