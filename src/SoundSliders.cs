/*
 * Shows the stored music and effects volumes as percent labels when the scene starts. The volumes
 * are kept in the public fields and written to the two TextMesh labels with a percent sign.
 */
using UnityEngine;

public class SoundSliders : MonoBehaviour {

	private DataManager dataManager;

	private TextMesh musicSlider;

	private TextMesh effectsSlider;

	public int musicVolumeSlider;

	public int effectsVolumeSlider;

	void Start()
	{
		dataManager = GameObject.Find ("Data Manager").GetComponent<DataManager>();
		
		musicSlider = GameObject.Find ("Music Slider").GetComponent<TextMesh>();
		
		effectsSlider = GameObject.Find ("Effects Slider").GetComponent<TextMesh>();
		
		// Stored volumes are 0..1 fractions; times 100 and rounded to a whole number gives the percent,
		// which correctVolume then takes up to a step of ten.
		musicVolumeSlider = correctVolume(Mathf.Round(dataManager.getMusicVolume() * 100));
		
		effectsVolumeSlider = correctVolume(Mathf.Round(dataManager.getEffectsVolume() * 100));
		
		musicSlider.text = musicVolumeSlider + "%";
		
		effectsSlider.text = effectsVolumeSlider + "%";
	}

	/// <summary>
	/// Maps a percent to the next multiple of ten at or above it, with 0 or below giving 0 and
	/// anything over 90 giving 100. For example, 43 gives 50, 40 gives 40 and 0.5 gives 10. NaN
	/// fails every comparison, reaches the final else and returns 50.
	/// </summary>
	public int correctVolume(float volume)
	{
		if(volume <= 0)
		{
			return 0;
		}
		
		else if(volume > 0 && volume <= 10)
		{
			return 10;
		}
		
		else if(volume > 10 && volume <= 20)
		{
			return 20;
		}
		
		else if(volume > 20 && volume <= 30)
		{
			return 30;
		}
		
		else if(volume > 30 && volume <= 40)
		{
			return 40;
		}
		
		else if(volume > 40 && volume <= 50)
		{
			return 50;
		}
		
		else if(volume > 50 && volume <= 60)
		{
			return 60;
		}
		
		else if(volume > 60 && volume <= 70)
		{
			return 70;
		}
		
		else if(volume > 70 && volume <= 80)
		{
			return 80;
		}
		
		else if(volume > 80 && volume <= 90)
		{
			return 90;
		}
		
		else if(volume > 90)
		{
			return 100;
		}
		
		else
		{
			return 50;
		}
	}
}
