using UnityEngine;

namespace Amnesia
{
    /// <summary>
    /// Sets the background, and dresses, styles and animates the actors of the scene.
    /// </summary>
    public class ActorManager : MonoBehaviour
    {
        // The speaking actor, whose Animator AnimationActorCurrActor plays.
        public string currActor = "Me";

        /// <summary>
        /// An empty name takes the background from CanvasBack's tag.
        /// </summary>
        public void BackgroundSet(string background)
        {
            Transform canvasBack = GameObject.Find("CanvasBack").transform;
            if (background == string.Empty)
            {
                background = canvasBack.gameObject.tag;
            }
            ShowOnly(canvasBack.Find("Backgrounds"), background);
        }

        /// <summary>
        /// Me's outfit is saved as "myclothes", the one that ActorClothesControl.AddRemoveClothes brings back.
        /// </summary>
        public void ChangeClothes(string id, string actor)
        {
            GameObject.Find(actor).GetComponent<ActorClothesControl>().ChangeClothes(id);
            if (actor == "Me")
            {
                PlayerPrefs.SetString("myclothes", id);
                PlayerPrefs.Save();
            }
        }

        public void AddRemoveClothes(string id, bool add)
        {
            GameObject.Find("Me").GetComponent<ActorClothesControl>().AddRemoveClothes(id, add);
        }

        public void SetBowMe(string isOn)
        {
            GameObject.Find("Me").transform.Find("Bow").gameObject.SetActive(isOn == "On");
        }

        public void SetHelmetHiro(string isOn)
        {
            GameObject.Find("Hiro").transform.Find("Helmet").gameObject.SetActive(isOn == "On");
        }

        public void ChangeHairStyle(string id, string actor)
        {
            ShowOnly(GameObject.Find(actor).transform.Find("Hair"), id);
        }

        public void AnimationActorCurrActor()
        {
            GameObject.Find(currActor).GetComponent<Animator>().Play(GlobalVariables.strAnimActor);
        }

        /// <summary>
        /// Clockwise: the hour hand 30 degrees an hour and half a degree a minute, the minute hand 6 degrees a minute.
        /// </summary>
        public void ClockSet(int hour, int minute)
        {
            Transform clock = GameObject.Find("Clock").transform;
            clock.Find("HourHand").localEulerAngles = new Vector3(0, 0, -(hour % 12 * 30 + minute * 0.5f));
            clock.Find("MinuteHand").localEulerAngles = new Vector3(0, 0, -minute * 6);
        }

        public void AnimationClock(bool on)
        {
            GameObject.Find("Clock").GetComponent<Animator>().enabled = on;
        }

        /// <summary>
        /// Shows the child named name and hides the others.
        /// </summary>
        private static void ShowOnly(Transform group, string name)
        {
            foreach (Transform item in group)
            {
                item.gameObject.SetActive(item.name == name);
            }
        }
    }
}
