/*
 * Plays background music on this object's AudioSource, starting with the menu clip at the volume
 * saved in PlayerPrefs under "MusicVolume". Both coroutines fade to silence over about two
 * seconds, then restore the saved volume and play a new clip: SwitchMusic picks one by TrackPool's
 * current level, FadeMusic returns to the menu clip. Callers start them with StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class AudioMusic : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so it points at the last instance awakened.
    /// </summary>
    public static AudioMusic instance;
    public AudioClip menu;
    public AudioClip castle;
    public AudioClip swamp;
    public AudioClip clockland;
    public AudioClip factory;

    void Awake()
    {
        instance = this;
        GetComponent<AudioSource>().clip = menu;

        // Stores full volume on first run, so the read below finds a saved value instead of
        // falling back to 0.
        if (!PlayerPrefs.HasKey("MusicVolume"))
            PlayerPrefs.SetFloat("MusicVolume",1);

        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");

        GetComponent<AudioSource>().Play();
    }

    public IEnumerator SwitchMusic()
    {
        float musicVolume = PlayerPrefs.GetFloat("MusicVolume");

        for (float t = 0; t < 2; t += Time.deltaTime)
        {
            // At t = 1 the volume is half the saved value.
            GetComponent<AudioSource>().volume = Mathf.Lerp(musicVolume, 0, t / 2);
            yield return null;
        }
        GetComponent<AudioSource>().volume = 0;
        // Levels other than 2 to 5 keep the current clip, which then restarts from the beginning.
        switch (TrackPool.instance.CurrentLevel)
        {
		case 2:
                GetComponent<AudioSource>().clip = castle;
			break;
		case 3:
                GetComponent<AudioSource>().clip = swamp;
			break;
		case 4:
                GetComponent<AudioSource>().clip = clockland;
			break;
		case 5:
                GetComponent<AudioSource>().clip = factory;
			break;
		}
        GetComponent<AudioSource>().volume = musicVolume;
        GetComponent<AudioSource>().Play();
    }

    public IEnumerator FadeMusic()
    {
        float musicVolume = PlayerPrefs.GetFloat("MusicVolume");

        for (float t = 0; t < 2; t += Time.deltaTime)
        {
            GetComponent<AudioSource>().volume = Mathf.Lerp(musicVolume, 0, t / 2);
            yield return null;
        }
        GetComponent<AudioSource>().volume = 0;
        GetComponent<AudioSource>().clip = menu;
        GetComponent<AudioSource>().volume = musicVolume;
        GetComponent<AudioSource>().Play();
    }
}
