/*
 * Keeps this object drifting around the object named Follower. A coroutine picks a new random
 * integer offset every few seconds, and Update eases each axis of this object toward the
 * Follower's position plus the current offset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CellFollow : MonoBehaviour {

    public Transform cam;
    public Vector3 pos;

	public IEnumerator Start() {
        cam = GameObject.Find("Follower").transform;
        var wait = 1;
        while(wait == 1) {
            // Integer Random.Range excludes its max, so x and z fall in -2..1 and y in -1..2.
            pos = new Vector3(UnityEngine.Random.Range(-2,2), UnityEngine.Random.Range(-1,3), UnityEngine.Random.Range(-2,2));
            // The wait is also an integer draw, so a new offset comes every 5 to 14 whole seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(5,15));
        }
	}

    public void Update() {
        var x = Mathf.Lerp(transform.position.x, cam.position.x + pos.x, Time.deltaTime * 2);
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
        var y = Mathf.Lerp(transform.position.y, cam.position.y + pos.y, Time.deltaTime * 2);
        transform.position = new Vector3(transform.position.x, y, transform.position.z);
        var z = Mathf.Lerp(transform.position.z, cam.position.z + pos.z, Time.deltaTime * 2);
        transform.position = new Vector3(transform.position.x, transform.position.y, z);
    }
}
