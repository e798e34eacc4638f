/*
 * Keeps one persistent audio object that plays named one-shot effects and cross-fades named
 * background loops. PlayLoop only picks the clip and arms the fade. Update then sets the volume
 * each frame and swaps the clip at the silent midpoint. StopLoop arms a linear fade-out that
 * Update also runs, stopping the source at zero. On the menu scene the slider values feed the
 * multipliers. SaveVolumePrefs stores them as integers from 0 to 100, which the fades read back.
 */
using System.Collections.Generic;
using UnityEngine;


public class AudioController : MonoBehaviour
{

	public static AudioController Instance { get; private set; }
	private const float FADE_DURATION = 2;
	private AudioSource nowPlaying;
	private AudioClip songToFadeTo;
	private bool loopChanging;
	private bool loopStopping;
	private float fadeTime;
	private float fadeStart;

	private float SFXmulti = 1;
	private float BGMmulti = 1; 

	public List<AudioClip> allSounds = new List<AudioClip>();
	public List<AudioClip> allLoops = new List<AudioClip>();

	void Awake()
	{
		// A copy created by a later scene load destroys itself, so only the first instance
		// survives and stays reachable through Instance.
		if (Instance != null)
		{
			Destroy(transform.gameObject);
			return;
		}

		Instance = this;
		nowPlaying = transform.GetComponent<AudioSource>();

		DontDestroyOnLoad(transform.gameObject);
	}

	void Update()
	{
        if (Application.loadedLevelName == "MenuScreen")
        {
            GetSliderValues();
        }

        if (loopStopping)
        {
            fadeTime -= Time.deltaTime;
            // Fade-out is linear over fadeStart seconds, scaled by the saved BGM value, which is
            // stored as 0 to 100 and so divided by 100.
            nowPlaying.volume = Mathf.Clamp(fadeTime / fadeStart, 0, 1) * PlayerPrefs.GetInt("BGMSliderValue", 100) / 100f;

            if (nowPlaying.volume <= 0)
            {
                nowPlaying.Stop();
                loopStopping = false;
            }
        }

        if (loopChanging)
        {
            fadeTime += Time.deltaTime;

            // This is (fadeTime - 1) squared: volume drops from 1 at 0 seconds to 0 at 1 second,
            // then rises back to 1 at 2 seconds, so the clip swap below happens at silence.
            nowPlaying.volume = Mathf.Clamp(fadeTime * fadeTime - 2 * fadeTime + 1, 0, 1) * PlayerPrefs.GetInt("BGMSliderValue", 100) / 100f;



            if (fadeTime >= 1 && nowPlaying.clip != songToFadeTo)
            {
                nowPlaying.clip = songToFadeTo;
                nowPlaying.Play();
            }

            if (fadeTime >= FADE_DURATION)
            {
                loopChanging = false;
            }
        }
    }
		

	public bool PlaySound(string soundName)
	{
		foreach (AudioClip a in allSounds)
		{
			if (a.name == soundName)
			{

				AudioSource.PlayClipAtPoint(a, Vector3.zero, SFXmulti);
				
				return true;
			}
		}

		return false;
	}

    ///plays Longtime Sounds such as BGM
	public bool PlayLoop(string loopName)
	{
		if (nowPlaying.clip && loopName == nowPlaying.clip.name)
		{
			return false;
		}

		foreach (AudioClip a in allLoops)
		{
			if (a.name == loopName)
			{
				if (nowPlaying.clip != null)
				{
					fadeTime = 0;
				}
				else
				{
					// With no clip there is nothing to fade out. Starting at 2.5 gives a clamped
					// volume of 1, swaps the clip on the first frame and ends the fade at once.
					fadeTime = FADE_DURATION + FADE_DURATION / 4;
				}

				loopChanging = true;
				songToFadeTo = a;
				nowPlaying.Play();
				return true;
			}
		}

		return false;
	}

	public void StopLoop(float fadeOutTime)
	{
		loopStopping = true;
		fadeTime = fadeOutTime;
		fadeStart = fadeTime;
	}

	void GetSliderValues()
	{
		BGMmulti = GameObject.Find("SettingsPage/BGMSlider").GetComponent<SliderLogic>().sliderValue;
		nowPlaying.volume = BGMmulti;

		SFXmulti = GameObject.Find("SettingsPage/SFXSlider").GetComponent<SliderLogic>().sliderValue;

	}

	public void SaveVolumePrefs()
	{
		int BGMint = Mathf.Clamp((int)(BGMmulti * 100), 0, 100);
		int SFXint = Mathf.Clamp((int)(SFXmulti * 100), 0, 100);

		PlayerPrefs.SetInt("BGMSliderValue", BGMint);
		PlayerPrefs.SetInt("SFXSliderValue", SFXint); 

	}
}
