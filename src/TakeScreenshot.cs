/*
 * On Return, saves the screen at six times resolution under the first unused name, starting at
 * screenshot1.png.
 */
using UnityEngine;
using System.IO;

public class TakeScreenshot : MonoBehaviour
{


	private int screenshotCount = 0;

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Return))
		{
			do
			{
				screenshotCount++;
			}
			while (File.Exists("screenshot" + screenshotCount + ".png"));

			Application.CaptureScreenshot("screenshot" + screenshotCount + ".png", 6);
		}
	}
}
