/*
 * Drives the main menu. Start resets the color and ad counters on the game manager, initializes
 * ads and animates the title and buttons in, then opens the settings dialog on a first run. The
 * flag chk marks that the exit or settings dialog is open, and each closing handler clears it.
 * Dialogs open by fading in and doubling their current scale and close by halving it, so a full
 * open and close returns them to their starting scale, e.g. 0.5 to 1 and back. The steering
 * choices in the settings dialog write to RCC_Settings before closing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

	public GameObject ExitDailog;

	public RectTransform menuText;
	public RectTransform playbtn;
	public RectTransform rateusbtn;
	public AudioSource aud;
	public AudioClip clp;
	public RectTransform exitDia;
	public RectTransform[] exitbtns;

	public RectTransform settingDia;
	public RectTransform[] settingbtns;
	public RectTransform settingbtn;

	/// <summary>
	/// Set whenever a dialog opens and cleared by NoBtn, Steering and Buttons; while set, Escape
	/// and SettingBtn do nothing, so a second dialog cannot open over the first.
	/// </summary>
	bool chk = false;

	// Use this for initialization
	void Start () {
		GameManager.Instance.Red = 0;
		GameManager.Instance.green = 0;
		GameManager.Instance.blue = 0;
		GameManager.Instance.adcount = 0;
		ShowAds.Instance.InitializeAds();
		AudioListener.volume = 1;
		LeanTween.moveY( menuText , 130f, 0.5f).setDelay( 0.5f ).setEase( LeanTweenType.easeInOutBack);
		LeanTween.rotateAround(menuText,Vector3.up,360, 1f).setDelay(1f).setEase( LeanTweenType.easeInOutBack);
		LeanTween.moveX( playbtn , -80f, 0.5f).setDelay( 1.8f ).setEase ( LeanTweenType.easeOutBack ); 
		LeanTween.moveX( settingbtn , -66f, 0.5f).setDelay( 1.8f ).setEase ( LeanTweenType.easeOutBack );
		LeanTween.moveX( rateusbtn , -63, 0.5f).setDelay( 1.9f ).setEase ( LeanTweenType.easeOutBack );

		// Any stored FirstTime other than 1, including the default 0 when the key is absent, opens
		// the settings dialog one second after the menu starts.
		if(PlayerPrefs.GetInt("FirstTime") != 1){
			LeanTween.delayedCall(1f , ()=>{
				// chk is only set when this delayed call runs, one second after Start, not at the
				// moment Start finishes.
				chk = true;
				settingDia.gameObject.SetActive(true);
				LeanTween.alpha( settingDia , 1f, 0.4f );
				LeanTween.scale( settingDia , settingDia.localScale * 2f, 0.6f).setEase( LeanTweenType.easeOutBack );
				// The four buttons grow after a 0.6 s delay, once the dialog's own 0.6 s scale
				// tween has finished; settingbtns needs four entries.
				LeanTween.scale( settingbtns[0] , settingbtns[0].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
				LeanTween.scale( settingbtns[1] , settingbtns[1].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
				LeanTween.scale( settingbtns[2] , settingbtns[2].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
				LeanTween.scale( settingbtns[3] , settingbtns[3].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
			});
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape opens the exit dialog only when no dialog is showing; further presses are
			// ignored until NoBtn clears chk.
			if(!chk){
				aud.PlayOneShot(clp);
				chk = true;
				exitDia.gameObject.SetActive(true);
				LeanTween.alpha( exitDia , 1f, 0.4f );
				LeanTween.scale( exitDia , exitDia.localScale * 2f, 0.6f).setEase( LeanTweenType.easeOutBack );
			
				// Same timing as the settings dialog: the buttons wait 0.6 s for the dialog to
				// reach full size, and exitbtns needs four entries.
				LeanTween.scale( exitbtns[0] , exitbtns[0].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
				LeanTween.scale( exitbtns[1] , exitbtns[1].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
				LeanTween.scale( exitbtns[2] , exitbtns[2].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
				LeanTween.scale( exitbtns[3] , exitbtns[3].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );


			}
		}
	}

	public void Play(){
		// Loads the scene whose build index is one above the current one.
		Application.LoadLevel(Application.loadedLevel + 1);
		aud.PlayOneShot(clp);
	}

	public void RateUs(){
		aud.PlayOneShot(clp);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.belbero.mineral.water.transporter.simulator");
	}

	public void YesBtn(){
		Application.Quit();
		aud.PlayOneShot(clp);
	}

	public void NoBtn(){
		
		chk = false;
		// Buttons shrink over 0.8 s while the dialog shrinks and fades over 1 s; the deactivation
		// scheduled at 1 s hides the dialog once those tweens end.
		LeanTween.scale( exitbtns[0] , exitbtns[0].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.scale( exitbtns[1] , exitbtns[1].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.scale( exitbtns[2] , exitbtns[2].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.scale( exitbtns[3] , exitbtns[3].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );


		LeanTween.delayedCall(1f,()=>{
			exitDia.gameObject.SetActive(false);
		});
		LeanTween.scale( exitDia , exitDia.localScale * 0.5f, 1f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.alpha( exitDia , 0f, 1f ).setDelay(0.1f);
		aud.PlayOneShot(clp);
	}

	public void SettingBtn(){
		// Opens the settings dialog with the same animation Start uses on a first run.
		if(!chk){
			settingDia.gameObject.SetActive(true);
			LeanTween.alpha( settingDia , 1f, 0.4f );
			LeanTween.scale( settingDia , settingDia.localScale * 2f, 0.6f).setEase( LeanTweenType.easeOutBack );

			LeanTween.scale( settingbtns[0] , settingbtns[0].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
			LeanTween.scale( settingbtns[1] , settingbtns[1].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
			LeanTween.scale( settingbtns[2] , settingbtns[2].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
			LeanTween.scale( settingbtns[3] , settingbtns[3].localScale * 2f, 0.2f ).setDelay(0.6f).setEase( LeanTweenType.easeOutBack );
			chk = true;
			aud.PlayOneShot(clp);
		}
	}

	public void Steering(){
		chk = false;
		// Selects steering-wheel input and turns accelerometer steering off, then closes the
		// settings dialog the same way NoBtn closes the exit dialog.
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		LeanTween.scale( settingbtns[0] , settingbtns[0].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.scale( settingbtns[1] , settingbtns[1].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.scale( settingbtns[2] , settingbtns[2].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.scale( settingbtns[3] , settingbtns[3].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );


		LeanTween.delayedCall(1f,()=>{
			settingDia.gameObject.SetActive(false);
		});
		LeanTween.scale( settingDia , settingDia.localScale * 0.5f, 1f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.alpha( settingDia , 0f, 1f ).setDelay(0.1f);
		aud.PlayOneShot(clp);
	}

	public void Buttons(){
			chk = false;
			// Turns off both wheel and accelerometer steering, leaving neither selected, then
			// closes the settings dialog with the same timing as Steering.
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			RCC_Settings.Instance.useAccelerometerForSteering = false;
		LeanTween.scale( settingbtns[0] , settingbtns[0].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.scale( settingbtns[1] , settingbtns[1].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.scale( settingbtns[2] , settingbtns[2].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.scale( settingbtns[3] , settingbtns[3].localScale * 0.5f, 0.8f ).setEase( LeanTweenType.easeOutBack );


		LeanTween.delayedCall(1f,()=>{
			settingDia.gameObject.SetActive(false);
		});
		LeanTween.scale( settingDia , settingDia.localScale * 0.5f, 1f ).setEase( LeanTweenType.easeOutBack );
		LeanTween.alpha( settingDia , 0f, 1f ).setDelay(0.1f);
		aud.PlayOneShot(clp);
	}
}
