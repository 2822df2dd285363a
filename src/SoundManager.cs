/*
 * Creates one AudioSource per sound effect at Start, picks the hand clip from
 * CoreScript.isMaleHand, applies the saved mute setting, and exposes Play methods for other
 * scripts. Background music comes from an AudioSource already on the object, which is only unmuted
 * here.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    //audio source
    private AudioSource m_woodAudioSource;
    private AudioSource m_handAudioSource;
    private AudioSource m_btnAudioSource;
    private AudioSource m_femHandAudioSource;
    private AudioSource m_achieveAudioSource;

    //audio clip
    public AudioClip woodSfxClip;
    public AudioClip handSfxClip;
    public AudioClip btnClip;
    public AudioClip femHandSfxClip;
    public AudioClip achieveSfxClip;

    // Use this for initialization
    void Start()
    {
        InitSound();
		// Music is unmuted only when "isMusicMute" is 0 or unset; any other value leaves it as it
		// is.
		if (PlayerPrefs.GetInt("isMusicMute") == 0)
			PlayBGM();
    }

    //function used to play sounds
    public void PlayWoodAudio()
    {
        m_woodAudioSource.Play();
    }

    public void PlayHandAudio()
    {
        m_handAudioSource.Play();
    }

    public void PlayButtonAudio()
    {
        m_btnAudioSource.Play();
    }

    public void PlayAchieveAudio()
    {
        m_achieveAudioSource.Play();
    }

    private void InitSound()
    {
        m_woodAudioSource = gameObject.AddComponent<AudioSource>();
        m_woodAudioSource.clip = woodSfxClip;
        // A spread of 360 with panLevel 0 makes the effect play as 2D sound, whatever the
        // listener's position.
        m_woodAudioSource.spread = 360;
        m_woodAudioSource.panLevel = 0;
        m_woodAudioSource.playOnAwake = false;

        m_achieveAudioSource = gameObject.AddComponent<AudioSource>();
        m_achieveAudioSource.clip = achieveSfxClip;
        m_achieveAudioSource.spread = 360;
        m_achieveAudioSource.panLevel = 0;
        m_achieveAudioSource.playOnAwake = false;
 
        m_handAudioSource = gameObject.AddComponent<AudioSource>();

        //detect m/f hand
        if (CoreScript.isMaleHand == true)
        {
            m_handAudioSource.clip = handSfxClip;
        }
        else
        {
            m_handAudioSource.clip = femHandSfxClip;
        }

        m_handAudioSource.spread = 360;
        m_handAudioSource.panLevel = 0;
        m_handAudioSource.playOnAwake = false;

        m_btnAudioSource = gameObject.AddComponent<AudioSource>();
        m_btnAudioSource.clip = btnClip;
        // The button sound plays at a fixed lower volume of 0.2 and gets no spread setting.
        m_btnAudioSource.volume = 0.2f;
        m_btnAudioSource.panLevel = 0;
        m_btnAudioSource.playOnAwake = false;

        ApplySFXMute();
    }

    private void PlayBGM()
    {
        // GetComponent returns the first AudioSource on the object, so the music source must be
        // attached before InitSound adds the effect sources.
        GetComponent<AudioSource>().mute = false;
    }

    private void ApplySFXMute()
    {
        // All four effect sources are muted when "isBGMMute" is 1; otherwise they are left
        // unmuted.
        if (PlayerPrefs.GetInt("isBGMMute") == 1)
        {
            m_woodAudioSource.mute = true;
            m_handAudioSource.mute = true;
            m_btnAudioSource.mute = true;
            m_achieveAudioSource.mute = true;
        }
    }
}
