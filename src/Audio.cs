/*
 * Plays the game's sounds through three separate AudioSources, so a move sound, a button click and
 * an effect can overlap. Each Play call replaces and restarts the clip on its own source only.
 * Other scripts reach this object through the static instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class Audio : MonoBehaviour
{
    public static Audio instance;


    public List<AudioClip> soundEffects;
    public AudioClip moveSound;
    public AudioClip buttonPressedSound;

    public AudioSource uiSource;
    public AudioSource effectsSource;
    public AudioSource moveSource;


    void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MoveSoundPlay()
    {
        moveSource.clip = moveSound;
        moveSource.Play();
    }

   
    public void UIButtonSoundPlay()
    {
        uiSource.clip = buttonPressedSound;
        uiSource.Play();
    }

    public void SoundEffectsPlay(string soundName)
    {
        effectsSource.clip = this.SoundEffects(soundName);
        effectsSource.Play();
    }

    /// <summary>
    /// Returns the first non-null clip whose name equals soundName exactly, or null when none
    /// matches.
    /// </summary>
    private AudioClip SoundEffects(string soundName)
    {
        foreach (var sound in soundEffects)
        {
            if (sound != null && sound.name == soundName)
            {
                return sound; 
            }
        }
        return null;
    }
}
