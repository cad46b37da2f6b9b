/*
 * Dispatches scripted story actions to the scene. DoAction reads an action's function name, picks
 * the matching case and passes its string parameters on to the actor manager, the story manager,
 * sound, global state, player preferences or scene objects found by name. Start takes references
 * to both managers from the object named "Aplikacija", so DoAction can reach them only after Start
 * has run. Parameters arrive as strings and each case interprets them itself, with "On" as the
 * usual switch value and integers parsed where a number is needed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Amnesia
{
    public class ActionManager : MonoBehaviour
    {
        /// <summary>
        /// This field is public, but Start overwrites it, so any value assigned in the Inspector is
        /// replaced by the component found on "Aplikacija".
        /// </summary>
        public ActorManager _actorManager;
        private StoryManager _storyManager;

        /// <summary>
        /// Both managers must be on the same "Aplikacija" object. If that object is absent, Find
        /// returns null and these lines throw; if a component is missing, its field stays null and
        /// later actions that use it fail.
        /// </summary>
        private void Start() 
        {
            _actorManager = GameObject.Find("Aplikacija").GetComponent<ActorManager>();
            _storyManager = GameObject.Find("Aplikacija").GetComponent<StoryManager>();
        }
        /// <summary>
        /// Each case reads listParameter by position without checking its length. An action must
        /// therefore carry at least as many parameters as its case reads: two for AnalitcStoryItem,
        /// ShowItem, ChangeClothesOther, ChangeHairstyleOther, AddRemoveClothes and ClockSet, and
        /// one for most of the others. Name matching is exact and case-sensitive.
        /// </summary>
        public void DoAction(ActionStory action)
        {
            // A null function only logs a message. An empty or unknown name falls through to the
            // default case and logs an error instead.
            if (action.function != null) 
            {
                switch (action.function)
                {
                    case "ShowChapterName":
                        _storyManager.ShowChapterName();
                        break;
                    case "MoveBackground":
                        // The tag on CanvasBack is assigned before BackgroundSet runs, so anything
                        // that reads that tag during the call sees the new value. BackgroundSet
                        // itself receives an empty string.
                        GameObject.Find("CanvasBack").tag = action.listParameter[0];
                        _actorManager.BackgroundSet(string.Empty);
                        break;
                    case "ShowEditAvatar":
                        ShowEditAvatar();
                        break;
                    case "SoundOn":
                        SoundManager.instance.SoundAction(action.listParameter[0]);
                        break;
                    case "SoundOff":
                        SoundManager.SoundStopAction(action.listParameter[0]);
                        break;
                    case "SoundMaster":
                        SoundManager.instance.MasterVolume(action.listParameter[0]);
                        break;

                    case "Vibrate":
                        // Vibration is paired with a screen glitch started on the TemporaryGlitch
                        // singleton.
                        SoundManager.Vibrate();
                        TemporaryGlitch.instance.StartGlitching();
                        break;
                    case "LightRoom":
                        // Only the exact string "On" hides the black cover. Any other value,
                        // including "on" or "Off", shows it.
                        if (action.listParameter[0] == "On")
                        {
                            GameObject.Find("CanvasBack").transform.Find("BlackCoverLight").gameObject.SetActive(false);
                        }
                        else 
                        {
                            GameObject.Find("CanvasBack").transform.Find("BlackCoverLight").gameObject.SetActive(true);
                        }
                        break;
                   

                    case "AnimationActor":
                        AnimationActor(action.listParameter[0]);
                        break;
                    case "AnalitcStoryItem":
                        // Builds a pipe-separated event string; for example, parameters "3" and
                        // "key" give "StortyItem|scene|3|item|key".
                        ZenvirixCMS.Instance.FlurryEvent("StortyItem|scene|" + action.listParameter[0] + "|item|"+ action.listParameter[1]);
                        break;
                     
                    case "LoadFBVideo":
                        ZenvirixCMS.Instance.LoadFbVideo(action.listParameter[0]);
                        break;
                    case "NextScene":
                        GlobalVariables.SetNextScene(action.listParameter[0]);
                        break;
                    case "Finished":
                        GlobalVariables.SetFinished(action.listParameter[0]);
                        break;
                    case "ChangeClothes":                      
                        ChangeClothes(action.listParameter[0]);
                        break;
                    case "AddRemoveClothes":
                        AddRemoveClothes(action.listParameter[0], action.listParameter[1]);
                        break;
                    case "MiniGame":
                        _storyManager.MiniGame(action.listParameter[0]);
                        // After the mini game starts, the sound action "MainTheme" is triggered.
                        SoundManager.instance.SoundAction("MainTheme");
                        break;
                    case "Sentinel":
                        _storyManager.Sentinel(action.listParameter[0]);
                        break;
                    case "ShowItem":
                        _storyManager.ShowItem(action.listParameter[0], action.listParameter[1]);                       
                        break;
                    case "SetMeBowWepon":
                        _actorManager.SetBowMe(action.listParameter[0]);
                        break;
                    case "SetHiroHelmet":
                        _actorManager.SetHelmetHiro(action.listParameter[0]);
                        break;
                    case "ChangeClothesOther":
                        ChangeClothesOther(action.listParameter[0], action.listParameter[1]);
                        break;
                    case "ChangeHairstyle":
                        // The single-parameter form always targets the actor "Me".
                        // ChangeHairstyleOther takes the actor name as its second parameter.
                        _actorManager.ChangeHairStyle(action.listParameter[0], "Me");
                        break;
                    case "ChangeHairstyleOther":
                        _actorManager.ChangeHairStyle(action.listParameter[0], action.listParameter[1]);
                        break;
                    case "AnimationActorStop":
                        AnimationActor(action.listParameter[0]);
                        _actorManager.AnimationActorCurrActor();
                        break;
                    case "RealName":                       
                        RealName(action.listParameter[0]);
                        break;
                    case "ShowEditorButton":
                        GameObject.Find("Canvas").GetComponent<ScenaControler>().ShowEditorButton(action.listParameter[0]);
                        break;
                    case "PaperAnim":
                        _storyManager.PaperAnimation();                        
                        break;
                    case "PhotoAnim":
                        _storyManager.PhotoAnimation();
                        break;
                    case "FoundItem":
                        _storyManager.FoundItem();
                        break;
                    case "FoundItem2":
                        _storyManager.FoundItem2();
                        break;
                    case "Unconscios":
                        _storyManager.UnconsciousAnimation();
                        break;
                    case "MomentAnimStay":
                        _storyManager.MomentAnimationStay(action.listParameter[0]);
                        break;
                    case "MomentAnim":
                        _storyManager.MomentAnimation();
                        break;
                    case "MomentAnimShare":
                        _storyManager.MomentAnimationShare();
                        break;
                    case "Particle":
                        _storyManager.ParticleOn(action.listParameter[0]);
                        break;
                    case "ClockSet":
                        // int.Parse throws FormatException for non-numeric text, so both
                        // parameters must be integer strings, such as "10" and "30".
                        _actorManager.ClockSet(int.Parse(action.listParameter[0]), int.Parse(action.listParameter[1]));
                        break;
                    case "ClockAnima":
                        // Passes true only for "On"; any other value passes false.
                        _actorManager.AnimationClock(action.listParameter[0] == "On");
                        break;
                    case "ShowChoiceser":
                        _storyManager.ShowChoices();
                        break;
                    default:
                        // Unrecognized names are logged but not thrown, so DoAction returns
                        // normally.
                        Debug.LogError("Ne postoji HANDLER za funkciju : " + action.function);
                        break;
                }
            }
            else 
            {
                Debug.Log("Nema akcije za ovaj deo price!!!");
            }
        }

        /// <summary>
        /// Alternates on the "ShowEditAvatar" preference. With no key, it clicks the editor button
        /// and stores the key; with the key present, it clicks the Next button and deletes the key.
        /// Three successive calls therefore open the editor, advance, then open the editor again.
        /// The state persists between sessions because PlayerPrefs.Save runs each time.
        /// </summary>
        private void ShowEditAvatar() 
        {                      
            if(!PlayerPrefs.HasKey("ShowEditAvatar"))
            {
                // Invoking onClick runs the button's listeners directly, without any pointer
                // input.
                GameObject.Find("Canvas").transform.Find("Panel/ButtonEditor").GetComponent<Button>().onClick.Invoke();
                PlayerPrefs.SetInt("ShowEditAvatar", 1);
                PlayerPrefs.Save();
            }
            else
            {
                GameObject.Find("Canvas").transform.Find("Panel/Talk/ButtonNext").GetComponent<Button>().onClick.Invoke();
                PlayerPrefs.DeleteKey("ShowEditAvatar");
                PlayerPrefs.Save();
            }
        }
        /// <summary>
        /// Stores 1 for "On" and 0 for anything else, so the "RealName" key always exists after
        /// this runs.
        /// </summary>
        private void RealName(string isOn)
        {
            if (isOn == "On")
            {
                PlayerPrefs.SetInt("RealName", 1);
            }
            else
            {
                PlayerPrefs.SetInt("RealName", 0);
            }
            PlayerPrefs.Save();
            
        }

        private void ChangeClothes(string typeClothe) 
        {
            _actorManager.ChangeClothes(typeClothe,"Me");                     
        }

        private void AddRemoveClothes(string typeClothe, string add)
        {
            _actorManager.AddRemoveClothes(typeClothe, add == "On");
        }
        private void ChangeClothesOther(string typeClothe, string actor)
        {
            _actorManager.ChangeClothes(typeClothe, actor);
        }        
        
        /// <summary>
        /// The animation name is written to GlobalVariables.strAnimActor before
        /// AnimationActorCurrActor is called, so that call can read the new value.
        /// AnimationActorStop also goes through this method.
        /// </summary>
        private void AnimationActor(string anima)
        { 
            GlobalVariables.strAnimActor = anima;
            _actorManager.AnimationActorCurrActor();
        }
    }
}
