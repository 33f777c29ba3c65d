/*
 * Sets the Animator's MoveCam flag true on enable and false on disable.
 */
using UnityEngine;

public class CamAnim : MonoBehaviour {


	void OnEnable () {
		gameObject.GetComponent<Animator> ().SetBool ("MoveCam", true);
	}

	void OnDisable () {
		gameObject.GetComponent<Animator> ().SetBool ("MoveCam", false);
	}
}
