/*
 * Turns a touch on this button into a 10-point change of the music or effects volume held by the
 * SoundSliders on the root object. It then writes the new value as percent text on the matching
 * slider label. Each flag selects one change, and flags that are set together all apply on the
 * same touch.
 */
using System;
using UnityEngine;

[Serializable]
public class IDVolume : MonoBehaviour
{
public bool increaseMusicVolume;
public bool decreaseMusicVolume;
public bool increaseEffectsVolume;
public bool decreaseEffectsVolume;
private TouchController touchController;
private TextMesh musicSlider;
private TextMesh effectsSlider;
private SoundSliders soundSliders;

public virtual void Start()
{
// Every lookup runs once here and needs the named objects to exist; Update then uses these cached
// references on each frame.
touchController = (TouchController)(GameObject.Find("Touch Controller").GetComponent(typeof(TouchController)));
musicSlider = (TextMesh)(this.gameObject.transform.root.Find("Music Slider").GetComponent(typeof(TextMesh)));
effectsSlider = (TextMesh)(this.gameObject.transform.root.Find("Effects Slider").GetComponent(typeof(TextMesh)));
soundSliders = (SoundSliders)(this.gameObject.transform.root.GetComponent(typeof(SoundSliders)));
}

public virtual void Update()
{
	if(touchController.isTouched(this.gameObject))
	{
	// From 90 an increase gives 100 and the label "100%"; at 100, further increases are ignored.
	if(increaseMusicVolume && soundSliders.musicVolumeSlider < 100)
	{
	soundSliders.musicVolumeSlider = soundSliders.musicVolumeSlider + 10;
	musicSlider.text = soundSliders.musicVolumeSlider + "%";
	}
	if(decreaseMusicVolume && soundSliders.musicVolumeSlider > 0)
	{
	soundSliders.musicVolumeSlider = soundSliders.musicVolumeSlider - 10;
	musicSlider.text = soundSliders.musicVolumeSlider + "%";
	}
	if(increaseEffectsVolume && soundSliders.effectsVolumeSlider < 100)
	{
	soundSliders.effectsVolumeSlider = soundSliders.effectsVolumeSlider + 10;
	effectsSlider.text = soundSliders.effectsVolumeSlider + "%";
	}
	if(decreaseEffectsVolume && soundSliders.effectsVolumeSlider > 0)
	{
	soundSliders.effectsVolumeSlider = soundSliders.effectsVolumeSlider - 10;
	effectsSlider.text = soundSliders.effectsVolumeSlider + "%";
	}
	}
}
}
