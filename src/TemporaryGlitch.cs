/*
 * StartGlitching shows the Canvas's Glitch child and starts a countdown of glitchTime seconds,
 * which Update runs down each frame and ends by hiding the overlay. Calling it again while the
 * overlay is shown restarts the full time.
 */
using UnityEngine;

namespace Amnesia
{
    /// <summary>
    /// Turns the glitch overlay, "Canvas/Glitch", on for glitchTime seconds.
    /// </summary>
    public class TemporaryGlitch : MonoBehaviour
    {
        public static TemporaryGlitch instance;
        public float glitchTime = 0.5f;
        private float timeLeft;

        private void Awake()
        {
            instance = this;
        }

        public void StartGlitching()
        {
            timeLeft = glitchTime;
            Overlay().SetActive(true);
        }

        private void Update()
        {
            // A spent countdown stays at or below zero, so later frames skip the overlay.
            if (timeLeft > 0)
            {
                timeLeft -= Time.deltaTime;
                if (timeLeft <= 0)
                {
                    Overlay().SetActive(false);
                }
            }
        }

        private GameObject Overlay()
        {
            return GameObject.Find("Canvas").transform.Find("Glitch").gameObject;
        }
    }
}
