/*
 * Tints a material from three sliders every frame and copies each channel into GameManager; Select
 * and Back play a clip and load the next or previous scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColourChange : MonoBehaviour
{
	public AudioSource aud;
	public AudioClip clp;
    public Material mat1;
    public Slider redsli, bluesli, greensli;

	

    private void Start()
    {
		PlayerPrefs.SetInt ("FirstTime", 1);
    }
    void Update()
    {
		// Color takes channels in red, green, blue order, so the green slider must be passed
		// before the blue one.
		mat1.color = new Color(redsli.value, greensli.value, bluesli.value);
		GameManager.Instance.Red = redsli.value;
		GameManager.Instance.green = greensli.value;
		GameManager.Instance.blue = bluesli.value;
    }
	public void Select()
	{
		aud.PlayOneShot (clp);
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	public void Back()
	{
		aud.PlayOneShot (clp);
		Application.LoadLevel (Application.loadedLevel - 1);
	}
}
