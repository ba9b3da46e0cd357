/*
 * Closes the sound settings panel and applies its choices. Start decides which scene this is: a
 * "Menu Camera" means the menu, otherwise it uses "Level Camera" and the level's PlayAudio. On a
 * tap, both slider values are scaled from 0–100 to 0–1, rounded up to tenths and saved to the
 * device. In a level they are applied to PlayAudio; in the menu the music volume goes to the
 * camera's audio and the menu options are re-enabled. The panel root is then destroyed.
 */
using UnityEngine;

public class HideSoundPanel : MonoBehaviour {
	private TouchController touchController;
	private DataManager dataManager;
	private VolumeLevels volumeLevelsOption;
	private ExitQuestion exitOption;
	private GoToScene playOption;
	private Camera menuCamera;
	private Camera levelCamera;
	private PlayAudio playAudio;
	private SoundSliders soundSliders;

	public virtual void Start () {
		touchController=(TouchController)GameObject.Find("Touch Controller").GetComponent(typeof(TouchController));
		dataManager=(DataManager)GameObject.Find("Data Manager").GetComponent(typeof(DataManager));
		// Only the objects of the detected scene are cached, and the other camera field stays
		// null. Update uses these nulls to choose its branch.
		if(GameObject.Find("Menu Camera")!=null){
			menuCamera=GameObject.Find("Menu Camera").camera;
			exitOption=(ExitQuestion)GameObject.Find("Exit Option").GetComponent(typeof(ExitQuestion));
			playOption=(GoToScene)GameObject.Find("Play Option").GetComponent(typeof(GoToScene));
		}else{
			levelCamera=GameObject.Find("Level Camera").camera;
			playAudio=(PlayAudio)GameObject.Find("Audio").GetComponent(typeof(PlayAudio));
		}
		volumeLevelsOption=(VolumeLevels)GameObject.Find("Volume Levels Option").GetComponent(typeof(VolumeLevels));
		soundSliders=(SoundSliders)gameObject.transform.root.GetComponent(typeof(SoundSliders));

	}


	public virtual void Update () {
		if(touchController.isTouched(gameObject)){
			//Save data
			dataManager.setMusicVolume(correctVolume(soundSliders.musicVolumeSlider/100f));
			dataManager.setEffectsVolume(correctVolume(soundSliders.effectsVolumeSlider/100f));
			dataManager.saveDataToDevice();
			volumeLevelsOption.activeStatus=true;

			if(levelCamera!=null){
				// secondVolume receives the music level and volume the effects level; SetVolume
				// then applies them.
				playAudio.secondVolume=dataManager.getMusicVolume();
				playAudio.volume=dataManager.getEffectsVolume();
				playAudio.SetVolume();
			}else if(menuCamera!=null){
				menuCamera.audio.volume=dataManager.getMusicVolume();
				playOption.activeStatus=true;
				exitOption.activeStatus=true;
			}
			Object.Destroy (gameObject.transform.root.gameObject);
		}
	}

	public virtual float correctVolume (float volume){
		// Zero or below gives 0. Any positive value rounds up to the next tenth, and everything
		// above 0.9, even above 1, becomes 1. For example, 0.05 becomes 0.1.
		return (volume>0)?((volume<=0.1f)?0.1f:(volume<=0.2f)?0.2f:(volume<=0.3f)?0.3f:(volume<=0.4f)?0.4f:(volume<=0.5f)?0.5f:(volume<=0.6f)?0.6f:(volume<=0.7f)?0.7f:(volume<=0.8f)?0.8f:(volume<=0.9f)?0.9f:1):0;
	}
}
