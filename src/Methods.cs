/*
 * Plays the given audio source; a null source throws NullReferenceException.
 */
using UnityEngine;

public class Methods
{
    public static void playSound(AudioSource source)
    {
        source.Play();
    }
}
