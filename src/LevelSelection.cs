/*
 * Runs a level-select screen. On start it springs eight level buttons into a four-by-two grid and
 * enables those up to the saved progress. It keeps exactly one entry of frames visible, chosen by
 * j, which Next and Previous step. OpenLevel saves the choice, shows an interstitial ad and loads
 * scene 3 after a loading animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {
	public int totalLevels;
	int lockedlevels;
	public Button[] levels;
	int unlockedlevels;
	public AudioSource aud;
	public AudioClip clp;
	public GameObject[] frames;
	public int j,k;

	public RectTransform loading;

	// Use this for initialization
	void Start () {
		// Each 0.6 s spring move starts 0.3 s after the previous one, so the buttons arrive in
		// turn, top row then bottom row; levels needs at least eight entries.
		LeanTween.move(levels[0].GetComponent<RectTransform>(), new Vector3(-300,92,0), 0.6f).setDelay(0.3f).setEaseSpring();
		LeanTween.move(levels[1].GetComponent<RectTransform>(), new Vector3(-106,92,0), 0.6f).setDelay(0.6f).setEaseSpring();
		LeanTween.move(levels[2].GetComponent<RectTransform>(), new Vector3(83.4f,92,0), 0.6f).setDelay(0.9f).setEaseSpring();
		LeanTween.move(levels[3].GetComponent<RectTransform>(), new Vector3(271.4f,92,0), 0.6f).setDelay(1.2f).setEaseSpring();

		LeanTween.move(levels[4].GetComponent<RectTransform>(), new Vector3(-300,-83,0), 0.6f).setDelay(1.5f).setEaseSpring();
		LeanTween.move(levels[5].GetComponent<RectTransform>(), new Vector3(-106,-83,0), 0.6f).setDelay(1.8f).setEaseSpring();
		LeanTween.move(levels[6].GetComponent<RectTransform>(), new Vector3(83.4f,-83,0), 0.6f).setDelay(2.1f).setEaseSpring();
		LeanTween.move(levels[7].GetComponent<RectTransform>(), new Vector3(271.4f,-83,0), 0.6f).setDelay(2.4f).setEaseSpring();

		AudioListener.volume = 1;
		// Saved progress is clamped to totalLevels, and a missing key reads as 0.
		if(PlayerPrefs.GetInt("unlockLevel") <= totalLevels){
			unlockedlevels = PlayerPrefs.GetInt("unlockLevel");
		}
		else
			unlockedlevels = totalLevels;


		for(int i=0;i<levels.Length;i++){
			// Indices 0 through unlockedlevels inclusive are enabled and lose the Image on their
			// first child, e.g. a saved value of 2 opens three buttons.
			if(i <= unlockedlevels){
				levels[i].GetComponent<Button>().interactable = true;
				Destroy(levels[i].transform.GetChild(0).GetComponent<Image>());
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Wraps j so stepping past either end cycles around, e.g. with three frames, Next from 2
		// gives 3, which is reset here to 0.
		if(j<0){
			j = frames.Length-1;
		}

		if(j>frames.Length-1){
			j = 0;
		}

		for(k=0; k<frames.Length; k++){
			if(k != j){
				frames[k].SetActive(false);
			}
			else {
				frames[k].SetActive(true);
			}
		}
	}

	public void Next(){
		aud.PlayOneShot(clp);
		j++;
	}

	public void Previous(){
		aud.PlayOneShot(clp);
		j--;
	}

	public void OpenLevel(int a){

		aud.PlayOneShot(clp);
		PlayerPrefs.SetInt("Level",a);
		ShowAds.Instance.ShowAdmobInterstitial();

		loading.gameObject.SetActive(true);
		LeanTween.alpha( loading , 1f, 0.4f );
		LeanTween.scale( loading, loading.localScale * 2f, 0.6f).setEase(LeanTweenType.easeOutBack);
		// The scene switch waits one second so the loading panel's fade and scale can play.
		LeanTween.delayedCall(1f , ()=>{
			Application.LoadLevel(3);
		});
	}

	public void Back(){
		aud.PlayOneShot(clp);
		Application.LoadLevel(Application.loadedLevel - 1);
	}
}
