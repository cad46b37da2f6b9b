using UnityEngine;

namespace Amnesia
{
    /// <summary>
    /// Shows the story's screens, each an object under "Canvas" named after its step.
    /// </summary>
    public class StoryManager : MonoBehaviour
    {
        public void ShowChapterName() { Show("ChapterName"); }
        public void PaperAnimation() { Show("PaperAnimation"); }
        public void PhotoAnimation() { Show("PhotoAnimation"); }
        public void FoundItem() { Show("FoundItem"); }
        public void FoundItem2() { Show("FoundItem2"); }
        public void UnconsciousAnimation() { Show("UnconsciousAnimation"); }
        public void MomentAnimation() { Show("MomentAnimation"); }
        public void MomentAnimationShare() { Show("MomentAnimationShare"); }
        public void ShowChoices() { Show("Choices"); }
        public void MomentAnimationStay(string isOn) { Show("MomentAnimationStay", isOn); }
        public void Sentinel(string isOn) { Show("Sentinel", isOn); }
        public void ShowItem(string item, string isOn) { Show("Items/" + item, isOn); }
        public void MiniGame(string name) { Show("MiniGames/" + name); }
        public void ParticleOn(string name) { Show("Particles/" + name); }

        /// <summary>
        /// Only "On" shows the object; any other value hides it.
        /// </summary>
        private void Show(string path, string isOn = "On")
        {
            GameObject.Find("Canvas").transform.Find(path).gameObject.SetActive(isOn == "On");
        }
    }
}
