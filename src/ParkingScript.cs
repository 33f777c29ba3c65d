/*
 * Drives the truck's delivery stops. Each frame a short downward ray checks whether the truck
 * stands on a tagged parking spot, and staying there drains a slider until the stop fires Park,
 * Park2 or Park3 by the spot's index. ObjectiveOK later undoes the stop, reveals the next spot
 * from parkings and destroys the used one, while i counts finished stops and schedules
 * LevelComplete after the last.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingScript : MonoBehaviour {
	public RaycastHit hit;
	public GameObject parkslider;
	public GameObject carcanvas;
	public Animator anim;
	public Animator anim2;
	private GameObject parking;
	public GameObject[] parkings;
	private GameObject parkingarea;
	/// <summary>
	/// Number of finished stops, kept between 0 and parkings.Length; ObjectiveOK also uses it to
	/// index the next spot to show.
	/// </summary>
	int i = 0;
	private float dot;
	public AudioSource aud;
	public AudioClip clp;
	public AudioClip diamond;
	/// <summary>
	/// Set once a stop has fired so no Park method runs again while the slider sits at zero;
	/// ObjectiveOK clears it.
	/// </summary>
	private bool chk;
	public float rayoffset;
	public GameObject instruction;
	private bool check;
	public bool parkcom1;
	public bool parkcom2;
	public bool complete;
	public Text objectivetext;
	public GameObject truckdata1;
	public GameObject truckdata2;
	public GameObject camar;
	public GameObject factorydata;
	// Use this for initialization
	void Start () {
		complete = false;
	}

	void Update()
	{
		Debug.Log (i);
		if (GameObject.FindGameObjectWithTag("Parking") != null) {
				parkingarea = GameObject.FindGameObjectWithTag ("Parking");

				dot = Vector3.Dot (transform.forward, parkingarea.transform.forward);
		}
		Vector3 up = transform.TransformDirection (Vector3.up);
		Debug.DrawRay(new Vector3(transform.position.x,transform.position.y - rayoffset,transform.position.z), -up * 2,Color.green);
		// The ray starts rayoffset below the pivot and reaches 2 units along the truck's own down
		// axis, so it follows the truck's tilt.
		if (Physics.Raycast (new Vector3(transform.position.x,transform.position.y - rayoffset,transform.position.z), -up, out hit, 2)) {
			if (hit.collider.tag == "Parking")
			{
						parking = hit.collider.gameObject;
						if (parkslider.GetComponent<Slider> ().value > 0) {
							parkslider.SetActive (true);
						}
						// Drains 5 per frame, so from 100 the slider reaches 0 on the twentieth
						// frame over the spot; the equality test relies on the slider clamping at
						// zero.
						parkslider.GetComponent<Slider> ().value -= 5;


						if (parkslider.GetComponent<Slider> ().value == 0) {
							if (!check && parking.GetComponent<ParkingIndex> ().indexofparking == 1) {
								Park ();
								check = true;
							}

							if (!check && parking.GetComponent<ParkingIndex> ().indexofparking == 2) {
								Park2 ();
								check = true;
							}
							if (!check && parking.GetComponent<ParkingIndex> ().indexofparking == 3) {
								Park3 ();
								check = true;
							}
						}

					} else {
						// Only a hit on a non-parking collider resets the slider; a frame where
						// the ray hits nothing leaves it unchanged.
						parkslider.SetActive (false);
						parkslider.GetComponent<Slider> ().value = 100;
					}
			}
		}
	

	public void Park ()
	{
		// Takes the truck out of physics so it stays put until ObjectiveOK clears the flag.
		this.gameObject.GetComponent<Rigidbody>().isKinematic = true;

		anim2.SetBool ("Open", true);
		anim2.SetBool ("Close", false);
		this.objectivetext.text = "Now Deliever the water bottles to next watershop.";
		parkslider.SetActive (false);
		this.carcanvas.GetComponent<Canvas> ().enabled = false;
		GameObject.FindGameObjectWithTag ("GameUI").GetComponent<InGameUI> ().DeActiveAll (false);
		// Disabling the spot's collider stops the downward ray from hitting it while the truck
		// waits.
		this.parking.GetComponent<BoxCollider> ().enabled = false;
		LeanTween.delayedCall (this.gameObject, 2f, () => {
			

			truckdata1.SetActive (true);
			camar.SetActive (true);

		});
		// With three spots, stops raise i to 1, 2, 3; only the third equals parkings.Length and
		// schedules LevelComplete 8 seconds later instead of setting the flag.
		if (i < parkings.Length) {
			i = i + 1;
			}
		if (i != parkings.Length) {

			parkcom1 = true;
		}
		if (i == parkings.Length) {
			// Invoke finds the method by name, so renaming LevelComplete breaks this call.
			Invoke ("LevelComplete", 8);
		}


	}
	public void Park2()
	{
		anim2.SetBool ("Open",true);
		anim2.SetBool ("Close",false);
		this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		this.objectivetext.text = "Pick up empty bottles from another shop.";
		parkslider.SetActive (false);
		this.carcanvas.GetComponent<Canvas> ().enabled = false;
		GameObject.FindGameObjectWithTag ("GameUI").GetComponent<InGameUI> ().DeActiveAll (false);
		LeanTween.delayedCall (this.gameObject, 2f, () => {


			truckdata2.SetActive (true);
			camar.SetActive(true);


		});
		this.parking.GetComponent<BoxCollider> ().enabled = false;

		if (i < parkings.Length) {
			i = i + 1;
		}
		if (i != parkings.Length) {

			parkcom2 = true;
		}
		if (i == parkings.Length) {
			Invoke ("LevelComplete", 8);
		}

	}

	/// <summary>
	/// Same flow as Park2, but after the delay it reveals factorydata and leaves camar untouched.
	/// </summary>
	public void Park3()
	{
		anim2.SetBool ("Open",true);
		anim2.SetBool ("Close",false);
		this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		this.objectivetext.text = "Pick up empty bottles from another shop.";
		parkslider.SetActive (false);
		this.carcanvas.GetComponent<Canvas> ().enabled = false;
		GameObject.FindGameObjectWithTag ("GameUI").GetComponent<InGameUI> ().DeActiveAll (false);
		LeanTween.delayedCall (this.gameObject, 2f, () => {
			

			factorydata.SetActive (true);


		});
		this.parking.GetComponent<BoxCollider> ().enabled = false;

		if (i < parkings.Length) {
			i = i + 1;
		}
		if (i != parkings.Length) {

			parkcom2 = true;
		}
		if (i == parkings.Length) {
			Invoke ("LevelComplete", 8);
		}

	}

	/// <summary>
	/// Resumes driving after a stop: restores the slider and UI, closes the door and frees the
	/// truck.
	/// </summary>
	public void ObjectiveOK()
	{
		parkslider.GetComponent<Slider> ().value = 100;
		this.carcanvas.GetComponent<Canvas> ().enabled = true;
		GameObject.FindGameObjectWithTag ("GameUI").GetComponent<InGameUI> ().DeActiveAll (true);
		aud.PlayOneShot (clp);
		anim2.SetBool ("Open",false);
		anim2.SetBool ("Close",true);
		// After the last stop i equals parkings.Length and there is no next spot.
		if (i < parkings.Length && parkings[i] != null) {
			parkings [i].SetActive (true);
		}
		this.truckdata1.SetActive (false);
		this.truckdata2.SetActive (false);
		this.camar.SetActive (false);
		anim.SetBool ("Exit", false);
		parkcom1 = false;
		parkcom2 = false;
		anim.SetBool ("NoExit", true);
		this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		Destroy (parking);
		// Cleared last so the next spot's countdown can fire its Park method.
		check = false;
	}

	public void OnTriggerEnter(Collider other)
	{
		// A Bonus pickup plays the diamond clip, is destroyed and adds to the score.
		if (other.gameObject.tag == "Bonus") {
			aud.PlayOneShot (diamond);
			Destroy(other.gameObject);
			GameObject.FindGameObjectWithTag ("GameUI").GetComponent<InGameUI> ().ScorePlus ();

		}
	}
	public void LevelComplete()
	{
		GameObject.FindGameObjectWithTag ("GameUI").GetComponent<InGameUI> ().DiaLogSuccess ();

	}

}
