using UnityEngine;

public class ScreenshotScript : MonoBehaviour
{
	public string Name = "Screenshot";

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown ("a")) { //アルファベット入力
			// Each key press writes to the same file name, so a new capture replaces the previous
			// one.
			string filename = "Screenshot/" + Name + ".png";
			Application.CaptureScreenshot (filename);
		}
	}
}
