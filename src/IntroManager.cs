/*
 * Runs the intro scene: on wake it can wipe all saved prefs, pops up the first panel with a
 * scale-up animation and sound when no language is saved, and shrinks panels on two tall
 * resolutions. CloseLanguage shrinks that panel away, and LoadGame shows localized loading text
 * before loading scene index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroManager : MonoBehaviour {

	public static IntroManager instance;
	public GameObject[] panels;
	public UILabel loading;
	public Transform imageFrame, storyBG;
	public AudioClip weaponSwoosh;
	public Transform continueLabel;
	bool isQuadHD;

	public bool delete;

	void Awake() {
		if(delete) {
			PlayerPrefs.DeleteAll ();
		}
		instance = this;
		if(!PlayerPrefs.HasKey("Language")) {
			// The coroutine waits a second before reading isQuadHD, so the value set below is
			// already known.
			StartCoroutine(SetLanguage());
		}
		// Only these two exact resolutions match.
		if((Screen.width==1440 && Screen.height == 2880) || (Screen.width==720 && Screen.height == 1440)) {
			isQuadHD = true;
			foreach(GameObject go in panels) {
				go.transform.localScale = new Vector3(0.9f,0.9f,1);
			}
		}
	}

	IEnumerator SetLanguage() {
		yield return new WaitForSeconds(1f);
		panels[0].SetActive(true);
		panels[0].transform.localScale = Vector3.zero;
		Vector3 endScale = Vector3.one;
		if(isQuadHD) {
			endScale = new Vector3(0.9f,0.9f,1);
		}
		GetComponent<AudioSource>().PlayOneShot(weaponSwoosh);
		for(float t = 0; t<0.5f; t+=Time.deltaTime) {
			panels[0].transform.localScale = Vector3.Lerp(Vector3.zero, endScale, t/0.5f);
			yield return null;
		}
		// Snaps to the final scale, since the loop ends before t/0.5 reaches 1.
		panels[0].transform.localScale = endScale;
	}

	public IEnumerator CloseLanguage() {
		GetComponent<AudioSource>().PlayOneShot(weaponSwoosh);
		for(float t = 0; t<0.5f; t+=Time.deltaTime) {
			// Lerps from the current scale each frame, so the shrink is not linear; at t=0.25 it
			// closes half the remaining gap.
			panels[0].transform.localScale = Vector3.Lerp(panels[0].transform.localScale, Vector3.zero, t/0.5f);
			yield return null;
		}
		panels[0].SetActive(false);
	}

	public void LoadGame() {
		loading.text = Localization.instance.Get("cutscene1");
		SceneManager.LoadScene(1);
	}
}
