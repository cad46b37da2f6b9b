using System;
using System.Linq;
using Amnesia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part: builds the objects that the game's scene, not written here, would hold, starts them, and hands
/// ActionManager.DoAction the steps.
/// </summary>
public class Scene
{
    private readonly GameObject app = new GameObject("Aplikacija");
    private readonly ActionManager actionManager;

    public Scene()
    {
        Transform canvasBack = new GameObject("CanvasBack").transform;
        new GameObject("BlackCoverLight", canvasBack);
        Transform backgrounds = new GameObject("Backgrounds", canvasBack).transform;
        new GameObject("Room", backgrounds);
        Hidden(backgrounds, "Forest");

        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<ScenaControler>();
        Transform panel = new GameObject("Panel", canvas.transform).transform;
        Button("ButtonEditor", panel);
        Button("ButtonNext", new GameObject("Talk", panel).transform);
        Hidden(canvas.transform, "ChapterName", "PaperAnimation", "PhotoAnimation", "FoundItem", "FoundItem2", "UnconsciousAnimation",
            "MomentAnimation", "MomentAnimationShare", "Choices", "MomentAnimationStay", "Sentinel", "Glitch");
        Hidden(new GameObject("Items", canvas.transform).transform, "Key");
        Hidden(new GameObject("MiniGames", canvas.transform).transform, "Puzzle", "Memory");
        Hidden(new GameObject("Particles", canvas.transform).transform, "Rain");
        GameObject clock = new GameObject("Clock", canvas.transform);
        clock.AddComponent<Animator>();
        new GameObject("HourHand", clock.transform);
        new GameObject("MinuteHand", clock.transform);

        Actor("Me", "Bow");
        Actor("Hiro", "Helmet");

        foreach (string sound in new[] { "MainTheme", "Rain" })
        {
            new GameObject(sound, app.transform).AddComponent<AudioSource>();
        }
        app.AddComponent<ActorManager>();
        app.AddComponent<StoryManager>();
        app.AddComponent<SoundManager>();
        app.AddComponent<TemporaryGlitch>();
        actionManager = app.AddComponent<ActionManager>();
        app.SendMessage("Start");
    }

    /// <summary>
    /// One step a line: the function name, then its parameters, separated by spaces; an empty line has no function.
    /// As in Unity, a step that throws is logged as an error.
    /// </summary>
    public void Step(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            actionManager.DoAction(new ActionStory { function = words.FirstOrDefault(), listParameter = words.Skip(1).ToList() });
        }
        catch (Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message);
        }
    }

    /// <summary>
    /// One frame, deltaTime seconds after the one before.
    /// </summary>
    public void Update(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        app.SendMessage("Update");
    }

    /// <summary>
    /// An actor with an Animator, its gear hidden, and hair styles and seven outfits, the first of each shown;
    /// outfit 6 is the coat, which hides the scarf.
    /// </summary>
    private static void Actor(string name, string gear)
    {
        GameObject actor = new GameObject(name);
        actor.AddComponent<Animator>();
        new GameObject(gear, actor.transform, false);
        Transform hair = new GameObject("Hair", actor.transform).transform;
        new GameObject("0", hair);
        Hidden(hair, "1", "2");
        ActorClothesControl clothes = actor.AddComponent<ActorClothesControl>();
        clothes.clothes = Enumerable.Range(0, 7)
            .Select(i => new GameObjectList { outfit = new[] { new GameObject("Outfit" + i, actor.transform, i == 0) } }).ToArray();
        clothes.coatRemoveObjects = new[] { new GameObject("Scarf", actor.transform) };
    }

    private static void Hidden(Transform parent, params string[] names)
    {
        foreach (string name in names)
        {
            new GameObject(name, parent, false);
        }
    }

    private static void Button(string name, Transform parent)
    {
        new GameObject(name, parent).AddComponent<Button>().onClick.AddListener(() => Debug.Log(name + " clicked"));
    }
}
