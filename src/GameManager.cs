/*
 * Holds game-wide state in one lazily created shared instance; the private constructor forces
 * every access through Instance, which builds the object on first read.
 */
using UnityEngine;

public class GameManager{

	static GameManager instance;



	public  int scorecount;

	public  int dropcount;


	public float Red; 
	public float green; 
	public float blue;

	public int adcount;

	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;
	public GameObject HandObject;
	private GameManager(){}
	
	public static GameManager Instance
	{
		get 
		{ 
			if (instance == null) 
				instance = new GameManager(); 
			return instance; 
		}

	}
}
