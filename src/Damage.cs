using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Repeats are harmless: DiaDamaged ignores calls once the game is over.
/// </summary>
public class Damage : MonoBehaviour {
	bool gameoverchk;
	public Slider sli;
	public bool healthchk;
	void Start () 
	{
		healthchk = false;
		gameoverchk=false;
	}
	
	//call when health is zero, car is damaged..
	void Update () 
	{
		if (sli.value == 0)
		{
				GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().DiaDamaged();
		}
	}
	
	//damege health by 20 
	void OnCollisionEnter(Collision other) 
	{
		// Hits on objects tagged safe cost nothing; any other hit costs 200 score and 20 health.
		if( other.gameObject.tag!="safe")
		{
			GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().ScoreMinus();		
			sli.value = sli.value - 20;
			Debug.Log("hello");
		}
	}
	
	
	void OnCollisionStay(Collision other)
	{
		sli.value = sli.value;

	}
	
	
	//if hit public fencing than inantly damege health..
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Damaged") {
			
			sli.value = 0;
			}
	}
}
