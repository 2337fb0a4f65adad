/*
 * Holds audio clips and plays the click sound as a one-shot at the manager's position.
 */
using UnityEngine;

public class SoundManager : Singleton <SoundManager>
{
    public AudioClip clickSound;
    public AudioClip feelsGood;
    public AudioClip eatingSound;
    public AudioClip drinkingSound;

    public void PlayClickSound()
    {
        AudioSource.PlayClipAtPoint(clickSound, transform.position);
    }
}
