using UnityEngine;

public class ClickSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Plays the AudioSource on this same object, so one must be attached.
	/// </summary>
	public void OnClickSound()
	{
		this.gameObject.GetComponent<AudioSource> ().Play ();

		}
}
