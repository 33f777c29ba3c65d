/*
 * Runs one level of the car game. Start reads the saved level number, places the car tagged Player
 * at that level's spawn point and gives it that level's parking targets. Update counts the level
 * time down once StartOk sets isGameStart. The level then ends through the first of DiaDamaged,
 * DiaTimeUp or DiaLogSuccess to pass the shared guard: each plays its dialog animation, silences
 * the engine, hides the car's control canvas, freezes time two seconds later and shows an ad. The
 * button handlers set Time.timeScale back to 1 before loading another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InGameUI : MonoBehaviour
{
	public int Score;
	public GameObject[] Leveltexts;
	/// <summary>
	/// These flags are static, so any other script shares them and they survive scene loads. Awake
	/// resets isGameOver and isGamePaused but not isGameStart, which only StartOk and BtnResume set
	/// to true.
	/// </summary>
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isGameStart;
	public GameObject[] UIExtras;
	/// <summary>
	/// Seconds left in the level. Start overwrites it for levels 3 to 11, and Update counts it
	/// down.
	/// </summary>
	public float TotalGameTime;
	private float TimeTaken;
	private int TotalTime;
    private int TotalRtime;
	public Text TimeRemaining;
	public GameObject loading;

	public Animator Pauseanim;
	public Animator timeupAnim;
	public Animator damegedanim;
	public Animator sucessDiaAnim;
	public Animator startDiaanim;
	
	private int scoreCounter;
	public int targetScore;
	private bool Success;
	public GameObject rcccan;
	public AudioSource aud;
	public AudioClip clp;

	private AudioSource audi;
	public Material mat1;
	public AudioClip typer;
	public AudioClip star;
	public AudioClip failure;
	public AudioClip success;
	
	//play car where level mission start
	public Transform[] spawns;
	
	//display level data where game is pause
	public GameObject[] Levelsdata;
	public GameObject[] level1Parkings;
	public GameObject[] level2Parkings;
	public GameObject[] level3Parkings;
	public GameObject[] level4Parkings;
	public GameObject[] level5Parkings;
	public GameObject[] level6Parkings;
	public GameObject[] level7Parkings;
	public GameObject[] level8Parkings;
	public GameObject[] level9Parkings;
	public GameObject[] level10Parkings;
	public GameObject[] level11Parkings;
	public GameObject[] level12Parkings;
	private int i;
	public Slider petrolsli;

	//each level task play differently so we make all methos work on this file there for this method used
	void Awake ()
	{	
		// Tints the car material with the colour stored on GameManager.
		mat1.color = new Color (GameManager.Instance.Red, GameManager.Instance.green, GameManager.Instance.blue);
		// Restores normal time in case the previous scene ended frozen by TimeScaleZero, because
		// timeScale is global and carries across scene loads.
		Time.timeScale = 1;
		// The car's control canvas stays hidden until StartOk shows it.
		rcccan.GetComponent<Canvas> ().enabled = false;
		audi = gameObject.GetComponent<AudioSource> ();
		Success = false;
		isGameOver = false;
		isGamePaused =  false;
		scoreCounter = 0;
	}


	//call when level is start
	void Start ()
	{
		startDiaanim.SetBool ("NoExit", false);
		ShowAds.Instance.InitializeAdmobInterstitial ();
		startDiaanim.SetBool ("Exit", true);
		GameObject.FindGameObjectWithTag ("Player").GetComponent<RCC_CarControllerV3> ().engineSoundOn.enabled = true;
        // Saved level numbers 3 to 11 map to array index level minus 3, so Level 5 uses spawns[2],
        // level3Parkings, Leveltexts[2] and Levelsdata[2]. Any other value falls to default and
        // leaves the car, its parkings and TotalGameTime as set in the scene.
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 3:
                GameObject.FindGameObjectWithTag("Player").transform.position = spawns[0].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation = spawns[0].transform.rotation;
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkings = level1Parkings;
                Leveltexts[0].SetActive(true);
                Levelsdata[0].SetActive(true);
                // Each case sets the time limit in seconds, rising from 150 for the first level to
                // 600 for the last three, and a target score of 1000.
                TotalGameTime = 150;
                targetScore = 1000;
                break;
            case 4:
                GameObject.FindGameObjectWithTag("Player").transform.position = spawns[1].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation = spawns[1].transform.rotation;
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkings = level2Parkings;
                Leveltexts[1].SetActive(true);
                Levelsdata[1].SetActive(true);
                TotalGameTime = 250;
                targetScore = 1000;
                break;
            case 5:
                GameObject.FindGameObjectWithTag("Player").transform.position = spawns[2].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation = spawns[2].transform.rotation;
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkings = level3Parkings;
                Leveltexts[2].SetActive(true);
                Levelsdata[2].SetActive(true);
                TotalGameTime = 250;
                targetScore = 1000;
                break;
            case 6:
                GameObject.FindGameObjectWithTag("Player").transform.position = spawns[3].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation = spawns[3].transform.rotation;
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkings = level4Parkings;
                Leveltexts[3].SetActive(true);
                Levelsdata[3].SetActive(true);
                TotalGameTime = 300;
                targetScore = 1000;
                break;
            case 7:
                GameObject.FindGameObjectWithTag("Player").transform.position = spawns[4].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation = spawns[4].transform.rotation;
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkings = level5Parkings;
                Leveltexts[4].SetActive(true);
                Levelsdata[4].SetActive(true);
                TotalGameTime = 400;
                targetScore = 1000;
                break;
            case 8:
                GameObject.FindGameObjectWithTag("Player").transform.position = spawns[5].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation = spawns[5].transform.rotation;
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkings = level6Parkings;
                Leveltexts[5].SetActive(true);
                Levelsdata[5].SetActive(true);
                TotalGameTime = 500;
                targetScore = 1000;
                break;
            case 9:
                GameObject.FindGameObjectWithTag("Player").transform.position = spawns[6].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation = spawns[6].transform.rotation;
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkings = level7Parkings;
                Leveltexts[6].SetActive(true);
                Levelsdata[6].SetActive(true);
                TotalGameTime = 600;
                targetScore = 1000;
                break;
            case 10:
                GameObject.FindGameObjectWithTag("Player").transform.position = spawns[7].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation = spawns[7].transform.rotation;
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkings = level8Parkings;
                Leveltexts[7].SetActive(true);
                Levelsdata[7].SetActive(true);
                TotalGameTime = 600;
                targetScore = 1000;
                break;
            case 11:
                GameObject.FindGameObjectWithTag("Player").transform.position = spawns[8].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation = spawns[8].transform.rotation;
                GameObject.FindGameObjectWithTag("Player").GetComponent<ParkingScript>().parkings = level9Parkings;
                Leveltexts[8].SetActive(true);
                Levelsdata[8].SetActive(true);
                TotalGameTime = 600;
                targetScore = 1000;
                break;
            default:
                break;
        }
		// Hides the UIExtras objects shortly after start. If StartOk runs within these 0.3
		// seconds, this later call hides them again.
		Invoke ("Deactive", 0.3f);
	}
	
	
	//count down level time and show it
	void Update ()
	{
		// The timer only runs between StartOk and the first pause or end, so time spent in dialogs
		// is not counted.
		if (! isGameOver && ! isGamePaused && isGameStart) {
			TotalGameTime -= Time.deltaTime;
			TimeTaken += Time.deltaTime;
			TotalTime = (int)TotalGameTime;
			// For example, 125.4 seconds gives Floor(2.09) = 2 and Floor(5.4) = 5, shown as "05", so
			// the text shows "2:05"; 119.6 shows "1:59", not "1:60".
			string timeText = string.Format ("{0:0}:{1:00}", Mathf.Floor (TotalGameTime / 60), Mathf.Floor (TotalGameTime % 60));
			TotalRtime = (int)TimeTaken;
			TimeRemaining.text = timeText;
			// DiaTimeUp sets isGameOver, so this check fires once even though TotalGameTime stays
			// negative.
			if (TotalGameTime < 0) {
				DiaTimeUp ();
			}		
		}
	}

	//particulare background set to deactive on pause an result 
	public void DeActiveAll (bool isActive)
	{
		// Shows or hides every UIExtras object together. The pause and end paths pass false, and
		// StartOk and BtnResume pass true.
		foreach (GameObject item in UIExtras) {
			item.SetActive (isActive);
		}
	}

	//car damaged make effect true and all action turn to zero  on level faield
	public void DiaDamaged ()
	{
		// Damage calls this every frame while its slider is zero. Because isGameOver is set just
		// below, only the first call gets past this guard.
		if (! isGameOver && ! isGamePaused && isGameStart) {
			isGameOver = true;
			isGameStart = false;
			aud.PlayOneShot (failure);
			// Lets the failure sound and dialog animation run for two seconds before timeScale
			// becomes zero.
			Invoke ("TimeScaleZero", 2);
			// NoExit and Exit are always set as an opposite pair: NoExit false with Exit true
			// opens a dialog, and the reverse (as in BtnResume and StartOk) closes it.
			damegedanim.SetBool ("NoExit", false);
			rcccan.GetComponent<Canvas> ().enabled = false;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<RCC_CarControllerV3> ().engineSoundOn.enabled = false;
			damegedanim.SetBool ("Exit", true);
			DeActiveAll (false);
			showAdAction ();
		}
	}

	
	//on  time is up level faield all operation turn into zero
	public void DiaTimeUp ()
	{
		if (! isGameOver && ! isGamePaused && isGameStart) {
			isGameOver = true;
			aud.PlayOneShot (failure);
			GameObject.FindGameObjectWithTag ("Player").GetComponent<RCC_CarControllerV3> ().engineSoundOn.enabled = false;
			Invoke ("TimeScaleZero", 2);
			rcccan.GetComponent<Canvas> ().enabled = false;
			isGameStart = false;
			timeupAnim.SetBool ("NoExit", false);
			timeupAnim.SetBool ("Exit", true);
			DeActiveAll (false);
			showAdAction ();
		}
	}


	//level is successfully completed all action zero
	public void DiaLogSuccess ()
	{
		if (! isGameOver && ! isGamePaused && isGameStart) {
			// Unlock progress is stored as the level number minus 2 and is only ever raised. For
			// example, finishing Level 5 sets unlockLevel to 3 unless it is already 3 or higher.
			if (PlayerPrefs.GetInt ("unlockLevel") < PlayerPrefs.GetInt("Level") - 2) {
				PlayerPrefs.SetInt ("unlockLevel", (PlayerPrefs.GetInt("Level") - 2));
			}
			aud.PlayOneShot (success);
			GameObject.FindGameObjectWithTag ("Player").GetComponent<RCC_CarControllerV3> ().engineSoundOn.enabled = false;
			Invoke ("TimeScaleZero", 2);
			rcccan.GetComponent<Canvas> ().enabled = false;
			Success = true;
			Debug.Log ("hoiii");
			isGameOver = true;
			isGameStart = false;
			sucessDiaAnim.SetBool ("NoExit", false);
			
			sucessDiaAnim.SetBool ("Exit", true);
			DeActiveAll (false);
			// Score has no floor, so after enough ScoreMinus calls a negative Score lowers
			// TotalEarning.
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") + Score);
			showAdAction ();
		}
	}


	//on Paused all action will be off
	public void BtnPause ()
	{
		// The same guard as the end paths, so pausing is ignored before StartOk, after the level
		// ends, or while already paused.
		if (! isGameOver && ! isGamePaused && isGameStart) {
			aud.PlayOneShot (clp);
			GameObject.FindGameObjectWithTag ("Player").GetComponent<RCC_CarControllerV3> ().engineSoundOn.enabled = false;
			Pauseanim.SetBool ("NoExit", false);
			Pauseanim.SetBool ("Exit", true);
			// The freeze is delayed two seconds, and BtnResume cancels it if the player resumes
			// sooner.
			Invoke ("TimeScaleZero", 2);
			isGamePaused = true;
			isGameStart = false;
			DeActiveAll (false);
			rcccan.GetComponent<Canvas> ().enabled = false;
			ShowAds.Instance.ShowChartboost ();
		}
	}


	//on resume all action work on Time.timeScale
	public void BtnResume ()
	{
		// There is no guard here. It undoes the pause by restoring timeScale and the flags and
		// cancelling the freeze that BtnPause left pending.
		CancelInvoke ("TimeScaleZero");
		aud.PlayOneShot (clp);
		Pauseanim.SetBool ("NoExit", true);
		Pauseanim.SetBool ("Exit", false);
		rcccan.GetComponent<Canvas> ().enabled = true;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<RCC_CarControllerV3> ().engineSoundOn.enabled = true;
		isGamePaused = false;
		isGameStart = true;
		// Needed when the delayed freeze has already run and set timeScale to zero.
		Time.timeScale = 1;
		DeActiveAll (true);
	}


	//on restart all setting be same 
	public void BtnRestart ()
	{
		aud.PlayOneShot (clp);
		rcccan.GetComponent<Canvas> ().enabled = true;
		Time.timeScale = 1;
       
		// LoadScene only swaps the scene after this frame, so the next line still runs.
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
		loading.SetActive (true);
	}

	
	//btn menu display main screen
	public void BtnMenu ()
	{
		aud.PlayOneShot (clp);
		rcccan.GetComponent<Canvas> ().enabled = true;
		Time.timeScale = 1;
      
		// Loads build index 0, while BtnLevels and BtnNext both load build index 2.
		SceneManager.LoadScene (0);
		loading.SetActive (true);
	}


	//btn Level play different 
	public void BtnLevels ()
	{
		Time.timeScale = 1;
       
		SceneManager.LoadScene (2);
		aud.PlayOneShot (clp);
		rcccan.GetComponent<Canvas> ().enabled = true;
		loading.SetActive (true);
	}


	//on next task complete
	public void BtnNext ()
	{
		rcccan.GetComponent<Canvas> ().enabled = true;
		Time.timeScale = 1;
       
		SceneManager.LoadScene (2);
		aud.PlayOneShot (clp);
		loading.SetActive (true);

	}


	//score plus
	public void ScorePlus ()
	{
		// Score moves in fixed steps: +200 here, +1000 in ParkScore and −200 in ScoreMinus, which
		// Damage calls on each collision with anything not tagged safe.
		Score = Score + 200;
	}

	//it is for level where we have set point
	public void ParkScore ()
	{
		Score = Score + 1000;
	}

	//to stop time
	public void TimeScaleZero ()
	{
		// Called through Invoke by name from each end path and BtnPause, so its name must match
		// those strings and the CancelInvoke in BtnResume.
		Time.timeScale = 0;
	}

	//score minus by 200
	public void ScoreMinus ()
	{
		Score = Score - 200;
	}


	//intro animation
	public void StartOk ()
	{
		aud.PlayOneShot (clp);
		rcccan.GetComponent<Canvas> ().enabled = true;
		startDiaanim.SetBool ("NoExit", true);
		startDiaanim.SetBool ("Exit", false);
		// Setting this starts the Update countdown and lets the pause and end paths pass their
		// guard.
		isGameStart = true;
		DeActiveAll (true);
	}

	// for level where it is required to park the car like phone booth
	public void ParkingObjective()
	{

		// Forwards to the ParkingScript on the car tagged Player.
		GameObject.FindGameObjectWithTag ("Player").GetComponent<ParkingScript> ().ObjectiveOK ();
		
	}

	/// <summary>
	/// Invoked by name from Start after 0.3 seconds.
	/// </summary>
	private void Deactive ()
	{
		DeActiveAll (false);
	}


	//other game Ad will be show 
	public void showAdAction ()
	{
		// The counter lives on GameManager and is incremented before the check, so ads alternate.
		// For example, adcount 0 becomes 1 and shows Chartboost, and the next call makes it 2 and
		// shows the Unity ad.
		GameManager.Instance.adcount++;
		if (GameManager.Instance.adcount % 2 == 0) {
			ShowAds.Instance.ShowUnityAd ();
		} else {
			ShowAds.Instance.ShowChartboost ();
		}
	}
}
