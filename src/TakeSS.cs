using UnityEngine;
public class TakeSS : MonoBehaviour {
    /// <summary>
    /// Starts at 0 every run, so earlier file names get reused.
    /// </summary>
    private int ss;
	
	// "t" to take SS, saved in project folder.
	void Update () {
	    if (Input.GetKeyDown(KeyCode.T)) {
	        Application.CaptureScreenshot("SS_"+ss);
	        ss++;
	    }
	}
}
