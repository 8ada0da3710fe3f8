/*
 * Keeps this object alive across scene loads by marking it at Start.
 */
using System;
using UnityEngine;

[Serializable]
public class DontDestroy : MonoBehaviour {

    public void Start() {
		DontDestroyOnLoad(gameObject);
	}

    public void Update() {}
}
