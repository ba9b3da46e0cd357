/*
 * Owns the game's sound playback. Awake adds one AudioSource per clip to this object, and other
 * scripts then call Play or Stop with a short name such as "magnet" or "left". The right, left,
 * pause and magnet sources loop, and the rest play once. The pause sound uses secondVolume while
 * all others use volume. Each Play call reapplies the current value before playing, and SetVolume
 * pushes both values to every source at once.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayAudio : MonoBehaviour
{
public AudioClip rightSound;
public bool useRightSound;
public AudioClip leftSound;
public bool useLeftSound;
public AudioClip bulletSound;
public bool useBulletSound;
public AudioClip deadSound;
public bool useDeadSound;
public AudioClip pauseSound;
public bool usePauseSound;
public AudioClip getAppleSound;
public bool useGetAppleSound;
public AudioClip getBigAppleSound;
public bool useGetBigAppleSound;
public AudioClip getSuperAppleSound;
public bool useGetSuperAppleSound;
public AudioClip getInfectedAppleSound;
public bool useGetInfectedAppleSound;
public AudioClip getKillingAppleSound;
public bool useGetKillingAppleSound;
public AudioClip notGettedAppleSound;
public bool useNotGettedAppleSound;
public AudioClip destroyBadApplesSound;
public bool useDestroyBadApplesSound;
public AudioClip magnetSound;
public bool useMagnetSound;
/// <summary>
/// Shared level for every source except the pause sound, applied again at each Play call and by
/// SetVolume.
/// </summary>
public float volume;
/// <summary>
/// Level used only for the pause source.
/// </summary>
public float secondVolume;
/// <summary>
/// When off, both Play and Stop ignore every call.
/// </summary>
public bool activeStatus;
private AudioSource audioRight;
private AudioSource audioLeft;
private AudioSource audioBullet;
private AudioSource audioDead;
private AudioSource audioPause;
private AudioSource audioGetApple;
private AudioSource audioGetBigApple;
private AudioSource audioGetSuperApple;
private AudioSource audioGetInfectedApple;
private AudioSource audioGetKillingApple;
private AudioSource audioNotGettedApple;
private AudioSource audioDestroyBadApples;
private AudioSource audioMagnet;



/// <summary>
/// Every sound is enabled by default, both volumes start at half, and playback is on.
/// </summary>
public PlayAudio()
    {
        this.useRightSound = true;
        this.useLeftSound = true;
        this.useBulletSound = true;
        this.useDeadSound = true;
        this.usePauseSound = true;
        this.useGetAppleSound = true;
        this.useGetBigAppleSound = true;
        this.useGetSuperAppleSound = true;
        this.useGetInfectedAppleSound = true;
        this.useGetKillingAppleSound = true;
        this.useNotGettedAppleSound = true;
        this.useDestroyBadApplesSound = true;
        this.useMagnetSound = true;
        this.volume = 0.5f;
        this.secondVolume = 0.5f;
        this.activeStatus = true;
    }

/// <summary>
/// Each call adds a new AudioSource component to this object, so calling it again adds another
/// source rather than replacing an existing one.
/// </summary>
public virtual AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float volume)
{
     AudioSource newAudio = (AudioSource)(this.gameObject.AddComponent(typeof(AudioSource)));
     newAudio.clip = clip;
     newAudio.loop = loop;
     newAudio.playOnAwake = playAwake;
     newAudio.volume = volume;
     return newAudio;
}

/// <summary>
/// Sources are built in Awake so they exist before any Start method in the loaded scene calls Play
/// or Stop; volumes are read from the fields as they stand at that moment.
/// </summary>
public virtual void Awake()
{
	audioRight = AddAudio(rightSound, true, false, volume);
	audioLeft = AddAudio(leftSound, true, false, volume);
	audioBullet = AddAudio(bulletSound, false, false, volume);
	audioDead = AddAudio(deadSound, false, false, volume);
	// The pause sound loops, so once started it keeps sounding while time is frozen until
	// Stop("pause") is called.
	audioPause = AddAudio(pauseSound, true, false, secondVolume);
	audioGetApple = AddAudio(getAppleSound, false, false, volume);
	audioGetBigApple = AddAudio(getBigAppleSound, false, false, volume);
	audioGetSuperApple = AddAudio(getSuperAppleSound, false, false, volume);
	audioGetInfectedApple = AddAudio(getInfectedAppleSound, false, false, volume);
	audioGetKillingApple = AddAudio(getKillingAppleSound, false, false, volume);
	audioNotGettedApple = AddAudio(notGettedAppleSound, false, false, volume);
	audioDestroyBadApples = AddAudio(destroyBadApplesSound, false, false, volume);
	audioMagnet = AddAudio(magnetSound, true, false, volume);
}

/// <summary>
/// Call this after changing volume or secondVolume to apply the new levels to sounds that are
/// already playing.
/// </summary>
public virtual void SetVolume()
{
	audioRight.volume = volume;
	audioLeft.volume = volume;
	audioBullet.volume = volume;
	audioDead.volume = volume;
	audioPause.volume = secondVolume;
	audioGetApple.volume = volume;
	audioGetBigApple.volume = volume;
	audioGetSuperApple.volume = volume;
	audioGetInfectedApple.volume = volume;
	audioGetKillingApple.volume = volume;
	audioNotGettedApple.volume = volume;
	audioDestroyBadApples.volume = volume;
	audioMagnet.volume = volume;
}

/// <summary>
/// Play does nothing while paused or with activeStatus off; unknown names and sounds whose use flag
/// is off are ignored. A right or left loop that is already playing goes on rather than restarting.
/// </summary>
public virtual void Play(string sound)
{
	if(activeStatus && !(Time.timeScale <= 0))
	   {
	   // Names are compared in order and the first match wins; a known name whose use flag is off
	   // fails its own test and every later one, so nothing plays.
	   if((sound == "right") && useRightSound)
		 {
			audioRight.volume = volume;
			if(!audioRight.isPlaying)
			   audioRight.Play();
		 }
		 else
		 if((sound == "left") && useLeftSound)
		 {
			audioLeft.volume = volume;
			if(!audioLeft.isPlaying)
			   audioLeft.Play();
		 }
		 else
		 if((sound == "bullet") && useBulletSound)
		 {
			audioBullet.volume = volume;
			// Calling Play on a one-shot source that is still sounding restarts it from the
			// beginning.
			audioBullet.Play();
		 }
		 else
		 if((sound == "dead") && useDeadSound)
		 {
			audioDead.volume = volume;
			audioDead.Play();
		 }
		 else
		 if((sound == "pause") && usePauseSound)
		 {
			audioPause.volume = secondVolume;
			audioPause.Play();
		 }
		 else
		 if((sound == "apple") && useGetAppleSound)
		 {
			audioGetApple.volume = volume;
			audioGetApple.Play();
		 }
		 else
		 if((sound == "big apple") && useGetBigAppleSound)
		 {
			audioGetBigApple.volume = volume;
			audioGetBigApple.Play();
		 }
		 else
		 if((sound == "super apple") && useGetSuperAppleSound)
		 {
			audioGetSuperApple.volume = volume;
			audioGetSuperApple.Play();
		 }
		 else
		 if((sound == "infected apple") && useGetInfectedAppleSound)
		 {
			audioGetInfectedApple.volume = volume;
			audioGetInfectedApple.Play();
		 }
		 else
		 if((sound == "killing apple") && useGetKillingAppleSound)
		 {
			audioGetKillingApple.volume = volume;
			audioGetKillingApple.Play();
		 }
		 else
		 if((sound == "not getted apple") && useNotGettedAppleSound)
		 {
			audioNotGettedApple.volume = volume;
			audioNotGettedApple.Play();
		 }
		 else
		 if((sound == "destroyer") && useDestroyBadApplesSound)
		 {
			audioDestroyBadApples.volume = volume;
			audioDestroyBadApples.Play();
		 }
		 else
		 if((sound == "magnet") && useMagnetSound)
		 {
			audioMagnet.volume = volume;
			// Unlike right and left, the magnet loop has no isPlaying check, so a second pickup
			// restarts it.
			audioMagnet.Play();
		 }
	    }
}

public virtual void Stop(string sound)
{
	// Stop ignores timeScale, so sounds can be stopped while time is frozen. A source is stopped
	// only when it is enabled and playing, and unknown names do nothing.
	if(activeStatus)
	   {
	   if((sound == "right") && audioRight.enabled && audioRight.isPlaying)
		 audioRight.Stop();
		 else
		 if((sound == "left") && audioLeft.enabled && audioLeft.isPlaying)
		 audioLeft.Stop();
		 else
		 if((sound == "bullet") && audioBullet.enabled && audioBullet.isPlaying)
		 audioBullet.Stop();
		 else
		 if((sound == "dead") && audioDead.enabled && audioDead.isPlaying)
		 audioDead.Stop();
		 else
		 if((sound == "pause") && audioPause.enabled && audioPause.isPlaying)
		 audioPause.Stop();
		 else
		 if((sound == "apple") && audioGetApple.enabled && audioGetApple.isPlaying)
		 audioGetApple.Stop();
		 else
		 if((sound == "big apple") && audioGetBigApple.enabled && audioGetBigApple.isPlaying)
		 audioGetBigApple.Stop();
		 else
		 if((sound == "super apple") && audioGetSuperApple.enabled && audioGetSuperApple.isPlaying)
		 audioGetSuperApple.Stop();
		 else
		 if((sound == "infected apple") && audioGetInfectedApple.enabled && audioGetInfectedApple.isPlaying)
		 audioGetInfectedApple.Stop();
		 else
		 if((sound == "killing apple") && audioGetKillingApple.enabled && audioGetKillingApple.isPlaying)
		 audioGetKillingApple.Stop();
		 else
		 if((sound == "not getted apple") && audioNotGettedApple.enabled && audioNotGettedApple.isPlaying)
		 audioNotGettedApple.Stop();
		 else
		 if((sound == "destroyer") && audioDestroyBadApples.enabled && audioDestroyBadApples.isPlaying)
		 audioDestroyBadApples.Stop();
		 else
		 if((sound == "magnet") && audioMagnet.enabled && audioMagnet.isPlaying)
		 audioMagnet.Stop();
		 }
}
}
