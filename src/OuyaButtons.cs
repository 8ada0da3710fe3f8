using UnityEngine;
using System.Collections;

[System.Serializable]
public class OuyaButtons : MonoBehaviour, OuyaSDK.IMenuButtonUpListener
{
	public void Awake()
	{
		OuyaSDK.registerMenuButtonUpListener(this);
	}
	
	public void OnDestroy()
	{
		OuyaSDK.unregisterMenuButtonUpListener(this);
	}
	
	public void Update()
	{
		// APress is written every frame, so it reads 1 only while O is held.
		if(Input.GetKey("o")) PlayerPrefs.SetInt("APress", 1);		//the O button plays or buys in the menu
		else PlayerPrefs.SetInt("APress", 0);
	}
	
	public void OuyaMenuButtonUp()
	{
		PlayerPrefs.SetInt("MenuPress", 1);		//IsLightVisible leaves the level
	}
}
