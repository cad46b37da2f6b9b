using UnityEngine;

namespace Amnesia
{
    /// <summary>
    /// Values shared between the story's steps; the progress is saved in PlayerPrefs.
    /// </summary>
    public static class GlobalVariables
    {
        // The animation that ActorManager.AnimationActorCurrActor plays.
        public static string strAnimActor;

        public static void SetNextScene(string scene)
        {
            PlayerPrefs.SetString("NextScene", scene);
            PlayerPrefs.Save();
        }

        public static void SetFinished(string scene)
        {
            PlayerPrefs.SetString("Finished", scene);
            PlayerPrefs.Save();
        }
    }
}
