/*
 * Plays or stops a child AudioSource picked by its name, sets the global listener volume from text
 * and vibrates the device. The static calls go through instance, so Awake must have run first.
 */
using System.Globalization;
using UnityEngine;

namespace Amnesia
{
    /// <summary>
    /// Plays the game's sounds, its child objects named after them, and vibrates the device.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager instance;

        private void Awake()
        {
            instance = this;
        }

        public void SoundAction(string sound)
        {
            transform.Find(sound).GetComponent<AudioSource>().Play();
        }

        public static void SoundStopAction(string sound)
        {
            instance.transform.Find(sound).GetComponent<AudioSource>().Stop();
        }

        public void MasterVolume(string volume)
        {
            // The invariant culture reads "0.5" as one half whatever the device's locale.
            AudioListener.volume = float.Parse(volume, CultureInfo.InvariantCulture);
        }

        public static void Vibrate()
        {
            Handheld.Vibrate();
        }
    }
}
