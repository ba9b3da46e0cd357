/*
 * Wraps PlayerPrefs for the time scale, high score, mute flag and two volume levels. Every getter
 * reads with a default of -1 and maps missing or out-of-range values to a fallback. Setters change
 * only the in-memory prefs until saveDataToDevice writes them out.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {

	public virtual void saveDataToDevice (){
		PlayerPrefs.Save();
	}

	public virtual void setTS(float TS){
		int currentTS = PlayerPrefs.GetInt("TS", -1);
		// The float argument is compared with the stored int, and 0 is never written. A fractional
		// value is truncated when stored, so 1.5 is saved as 1.
		if(currentTS!=TS && TS!=0){
			PlayerPrefs.SetInt("TS", (int)TS);

		}
	}

	public virtual int getTS(){
		int TS = PlayerPrefs.GetInt("TS", -1);
		// A missing key (-1) or a stored 0 both yield 1, so callers restoring Time.timeScale never
		// get a frozen game.
		return (TS==0 || TS==-1)?1:TS;
	}

	public virtual void setHighScore(int score){
		// Negative scores are stored as 0.
		if(score>=0){
			PlayerPrefs.SetInt("HighScore", score);
			
		}else{
			PlayerPrefs.SetInt("HighScore", 0);
		}
	}

	public virtual int getHighScore(){
		int highScore = PlayerPrefs.GetInt("HighScore", -1);
		if(highScore<0){
			return 0;
		}
		return highScore;
	}

	public virtual void setMute(int mute){
		int muteStatus = PlayerPrefs.GetInt("Mute", -1);
		if(muteStatus!=mute){
			PlayerPrefs.SetInt("Mute", mute);
			
		}
	}

	public virtual bool isMuted(){
		int muteStatus = PlayerPrefs.GetInt("Mute", -1);
		// Any stored value other than 0 or 1, including a missing key, is treated as unmuted and
		// overwritten with 0.
		if(muteStatus==1){
			return true;
		}
		if(muteStatus!=0){
			PlayerPrefs.SetInt("Mute", 0);
		}
		return false;
	}

	public virtual void setMusicVolume(float volume){
		float musicVolume = PlayerPrefs.GetFloat("MusicVolume", -1);
		// Values outside 0 to 1 are ignored, and the old value stays.
		if(musicVolume!=volume && volume<=1 && volume>=0){
			PlayerPrefs.SetFloat("MusicVolume", volume);
			
		}
	}

	public virtual float getMusicVolume(){
		float musicVolume = PlayerPrefs.GetFloat("MusicVolume", -1);
		// A missing key reads as -1 and becomes 0.5, the default volume.
		return (musicVolume>1 || musicVolume<0)?0.5f:musicVolume;
	}

	public virtual void setEffectsVolume(float volume){
		float effectsVolume = PlayerPrefs.GetFloat("EffectsVolume", -1);
		if(effectsVolume!=volume && volume<=1 && volume>=0){
			PlayerPrefs.SetFloat("EffectsVolume", volume);
			
		}
	}
	
	public virtual float getEffectsVolume(){
		float effectsVolume = PlayerPrefs.GetFloat("EffectsVolume", -1);
		return (effectsVolume>1 || effectsVolume<0)?0.5f:effectsVolume;
	}




}
