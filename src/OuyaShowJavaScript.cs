/*
 * Logs four OUYA SDK callbacks (menu button up, menu appearing, pause and resume) by writing each
 * handler's own method signature to the Unity console. The object registers itself for all four in
 * Awake and unregisters in OnDestroy, so the SDK stops calling it once it is destroyed.
 */
using System;
using System.Reflection;
using UnityEngine;

[Serializable]
public class OuyaShowJavaScript : MonoBehaviour,
    OuyaSDK.IMenuButtonUpListener, OuyaSDK.IMenuAppearingListener,
    OuyaSDK.IPauseListener, OuyaSDK.IResumeListener {

    public void Awake() {
        OuyaSDK.registerMenuButtonUpListener(this);
        OuyaSDK.registerMenuAppearingListener(this);
        OuyaSDK.registerPauseListener(this);
        OuyaSDK.registerResumeListener(this);
    }

    public void OnDestroy() {
        OuyaSDK.unregisterMenuButtonUpListener(this);
        OuyaSDK.unregisterMenuAppearingListener(this);
        OuyaSDK.unregisterPauseListener(this);
        OuyaSDK.unregisterResumeListener(this);
    }

    public void OuyaMenuButtonUp() {
        // GetCurrentMethod reflects on the running handler, so each log line names the callback
        // that fired.
        Debug.Log(System.Reflection.MethodInfo.GetCurrentMethod().ToString());
    }
    
    public void OuyaMenuAppearing() {
        Debug.Log(System.Reflection.MethodInfo.GetCurrentMethod().ToString());
    }

    public void OuyaOnPause() {
        Debug.Log(System.Reflection.MethodInfo.GetCurrentMethod().ToString());
    }

    public void OuyaOnResume() {
        Debug.Log(System.Reflection.MethodInfo.GetCurrentMethod().ToString());
	}
}
