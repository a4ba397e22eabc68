// Stand-in for the iTween tweening asset: Hash builds the parameters and MoveTo moves the object's x
// to "x" over "time" seconds of game time, linearly, in local space when "islocal" is true.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType {
		linear
	}
	float from, to, time, elapsed;
	bool islocal;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = target.GetComponent<iTween> () ?? target.AddComponent<iTween> ();
		tween.islocal = args ["islocal"] is bool islocal && islocal;
		tween.from = tween.islocal ? target.transform.localPosition.x : target.transform.position.x;
		tween.to = Convert.ToSingle (args ["x"]);
		tween.time = Convert.ToSingle (args ["time"]);
		tween.elapsed = 0;
	}

	void Update () {
		if (elapsed >= time) {
			return;
		}
		elapsed = Math.Min (time, elapsed + Time.deltaTime);
		float x = from + (to - from) * elapsed / time;
		if (islocal) {
			transform.localPosition.x = x;
		} else {
			Vector3 position = transform.position;
			position.x = x;
			transform.position = position;
		}
	}
}
