using UnityEngine;
using System.Collections;

[System.Serializable]
public class OuyaPurchase : MonoBehaviour
{
	public string product = "com-examplemaker-litl-chapter2";
	
	public void Update()
	{
		if(PlayerPrefs.GetInt("Buying") == 1)		//LevelLoader asks for the next chapter
		{
			// No store call unless the product's own pref is 1; bought needs a true answer.
			if(PlayerPrefs.GetInt(product) == 1 && OuyaSDK.requestPurchase(product))
				PlayerPrefs.SetInt("bought", 1);
			
			PlayerPrefs.SetInt("Buying", 0);		//paid or not, the offer can be asked again
		}
	}
}
