/*
 * Runs story steps through scene.Step on a freshly built Scene and checks the results against the
 * stub engine's state: objects shown or hidden under a root found by name, sounds playing,
 * PlayerPrefs values, or lines in the captured console. Each test gets its own instance, so the
 * constructor resets the shared prefs and catches that test's output.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/JOBS.md, through ActionManager.DoAction on the example's scene.
public class JobTests
{
    private readonly Scene scene;
    /// <summary>
    /// Takes both standard output and error, so lines from Debug.Log and Debug.LogError land in one
    /// text.
    /// </summary>
    private readonly StringWriter console = new StringWriter();

    public JobTests()
    {
        // PlayerPrefs is static and outlives each test, so without this a value saved by one test
        // would leak into the next.
        PlayerPrefs.DeleteAll();
        scene = new Scene();
        // Set after the scene is built, so the captured text starts with this test's steps.
        Console.SetOut(console);
        Console.SetError(console);
    }

    private void Run(params string[] steps)
    {
        foreach (string step in steps)
        {
            scene.Step(step);
        }
    }

    /// <summary>
    /// GameObject.Find takes the newest object with that name, so it reaches this test's scene
    /// rather than one left by an earlier test. A missing root or path throws
    /// NullReferenceException.
    /// </summary>
    private static GameObject Object(string root, string path) => GameObject.Find(root).transform.Find(path).gameObject;

    private static bool Shown(string root, string path) => Object(root, path).activeSelf;

    private static bool Playing(string sound) => Object("Aplikacija", sound).GetComponent<AudioSource>().isPlaying;

    [Fact]
    public void StoryScreensShowTheirObjects()
    {
        Run("ShowChapterName", "PaperAnim", "PhotoAnim", "FoundItem", "FoundItem2", "Unconscios", "MomentAnim", "MomentAnimShare",
            "ShowChoiceser", "MomentAnimStay On", "Sentinel On", "ShowItem Key On", "Particle Rain");
        foreach (string name in new[] { "ChapterName", "PaperAnimation", "PhotoAnimation", "FoundItem", "FoundItem2", "UnconsciousAnimation",
            "MomentAnimation", "MomentAnimationShare", "Choices", "MomentAnimationStay", "Sentinel", "Items/Key", "Particles/Rain" })
        {
            Assert.True(Shown("Canvas", name), name);
        }
        // After Sentinel On showed it, Sentinel on with a lowercase on hides it again, so only the
        // exact word On shows it.
        Run("MomentAnimStay Off", "Sentinel on", "ShowItem Key Off");
        Assert.False(Shown("Canvas", "MomentAnimationStay"));
        Assert.False(Shown("Canvas", "Sentinel"));
        Assert.False(Shown("Canvas", "Items/Key"));
    }

    [Fact]
    public void MiniGameShowsAndPlaysTheMainTheme()
    {
        Run("MiniGame Puzzle");
        Assert.True(Shown("Canvas", "MiniGames/Puzzle"));
        Assert.True(Playing("MainTheme"));
    }

    [Fact]
    public void MoveBackgroundShowsOnlyThatBackground()
    {
        Run("MoveBackground Forest");
        Assert.Equal("Forest", GameObject.Find("CanvasBack").tag);
        Assert.True(Shown("CanvasBack", "Backgrounds/Forest"));
        Assert.False(Shown("CanvasBack", "Backgrounds/Room"));
    }

    [Fact]
    public void LightRoomHidesTheBlackCoverOnlyForOn()
    {
        Run("LightRoom On");
        Assert.False(Shown("CanvasBack", "BlackCoverLight"));
        Run("LightRoom Off");
        Assert.True(Shown("CanvasBack", "BlackCoverLight"));
    }

    [Fact]
    public void AvatarEditorButtonAndItsTwoTurns()
    {
        Run("ShowEditorButton Off");
        Assert.False(Shown("Canvas", "Panel/ButtonEditor"));
        Run("ShowEditorButton On");
        Assert.True(Shown("Canvas", "Panel/ButtonEditor"));

        string clicked = "";
        Object("Canvas", "Panel/ButtonEditor").GetComponent<Button>().onClick.AddListener(() => clicked += "editor ");
        Object("Canvas", "Panel/Talk/ButtonNext").GetComponent<Button>().onClick.AddListener(() => clicked += "next ");
        // The first ShowEditAvatar clicks the editor button and leaves a ShowEditAvatar key in
        // PlayerPrefs. With that key present, the second clicks ButtonNext, and the key is gone
        // afterwards.
        Run("ShowEditAvatar");
        Assert.Equal("editor ", clicked);
        Assert.True(PlayerPrefs.HasKey("ShowEditAvatar"));
        Run("ShowEditAvatar");
        Assert.Equal("editor next ", clicked);
        Assert.False(PlayerPrefs.HasKey("ShowEditAvatar"));
    }

    [Fact]
    public void SoundPlaysStopsAndSetsTheMasterVolume()
    {
        Run("SoundOn Rain");
        Assert.True(Playing("Rain"));
        Run("SoundOff Rain", "SoundMaster 0.5");
        Assert.False(Playing("Rain"));
        Assert.Equal(0.5f, AudioListener.volume);
    }

    [Fact]
    public void VibrateShowsTheGlitchUntilItsTimeRunsOut()
    {
        Run("Vibrate");
        Assert.Contains("the device vibrates", console.ToString());
        Assert.True(Shown("Canvas", "Glitch"));
        // With the default glitchTime of 0.5, the first 0.3 seconds leave 0.2 and the overlay
        // stays. The second 0.3 takes it to -0.1 and hides the overlay.
        scene.Update(0.3f);
        Assert.True(Shown("Canvas", "Glitch"));
        scene.Update(0.3f);
        Assert.False(Shown("Canvas", "Glitch"));
    }

    [Fact]
    public void AnalyticsAndVideoReachZenvirixCMS()
    {
        Run("AnalitcStoryItem Forest Key", "LoadFBVideo 42");
        // The expected lines keep the exact spelling the game sends, such as StortyItem.
        Assert.Contains("ZenvirixCMS event: StortyItem|scene|Forest|item|Key", console.ToString());
        Assert.Contains("ZenvirixCMS video: 42", console.ToString());
    }

    [Fact]
    public void ProgressIsSavedInPlayerPrefs()
    {
        Run("NextScene Chapter2", "Finished Chapter1", "RealName On");
        Assert.Equal("Chapter2", PlayerPrefs.GetString("NextScene", null));
        Assert.Equal("Chapter1", PlayerPrefs.GetString("Finished", null));
        // RealName stores On as 1 and Off as 0, which GetInt reads back.
        Assert.Equal(1, PlayerPrefs.GetInt("RealName"));
        Run("RealName Off");
        Assert.Equal(0, PlayerPrefs.GetInt("RealName"));
    }

    [Fact]
    public void ClothesAreChangedAddedAndRemoved()
    {
        // ChangeClothes 2 replaces Outfit0 and saves "2" under myclothes. ChangeClothesOther sets
        // the outfit on the named character's root, here Hiro.
        Run("ChangeClothes 2", "ChangeClothesOther 3 Hiro");
        Assert.True(Shown("Me", "Outfit2"));
        Assert.False(Shown("Me", "Outfit0"));
        Assert.Equal("2", PlayerPrefs.GetString("myclothes", null));
        Assert.True(Shown("Hiro", "Outfit3"));
        // Outfit 6 is added on top of the current outfit rather than replacing it, and the Scarf
        // stays hidden.
        Run("AddRemoveClothes 6 On");
        Assert.True(Shown("Me", "Outfit6"));
        Assert.True(Shown("Me", "Outfit2"));
        Assert.False(Shown("Me", "Scarf"));
        Run("AddRemoveClothes 6 Off");
        Assert.False(Shown("Me", "Outfit6"));
        Assert.True(Shown("Me", "Outfit2"));
    }

    [Fact]
    public void ClothesRules()
    {
        // The coat stays on when another outfit is chosen, and when the id is outside the outfits.
        Run("AddRemoveClothes 6 On", "ChangeClothes 1");
        Assert.True(Shown("Me", "Outfit6"));
        Assert.True(Shown("Me", "Outfit1"));
        Run("ChangeClothes 9");
        Assert.False(Shown("Me", "Outfit1"));
        Assert.True(Shown("Me", "Outfit6"));

        // Removing the coat brings back the saved outfit, as an earlier run left it.
        PlayerPrefs.SetString("myclothes", "4");
        Run("AddRemoveClothes 6 Off");
        Assert.False(Shown("Me", "Outfit6"));
        Assert.True(Shown("Me", "Outfit4"));
    }

    [Fact]
    public void HairStylesAndGear()
    {
        Run("ChangeHairstyle 1", "ChangeHairstyleOther 2 Hiro", "SetMeBowWepon On", "SetHiroHelmet On");
        Assert.True(Shown("Me", "Hair/1"));
        Assert.False(Shown("Me", "Hair/0"));
        Assert.True(Shown("Hiro", "Hair/2"));
        Assert.True(Shown("Me", "Bow"));
        Assert.True(Shown("Hiro", "Helmet"));
        Run("SetMeBowWepon Off", "SetHiroHelmet Off");
        Assert.False(Shown("Me", "Bow"));
        Assert.False(Shown("Hiro", "Helmet"));
    }

    [Fact]
    public void CurrentActorPlaysTheAnimation()
    {
        // Both steps play their state on Me, the current actor, which the console line names by
        // its path.
        Run("AnimationActor Wave", "AnimationActorStop Idle");
        Assert.Contains("Me plays Wave", console.ToString());
        Assert.Contains("Me plays Idle", console.ToString());
    }

    [Fact]
    public void ClockHandsTurnAndItsAnimationRunsOrStops()
    {
        Run("ClockSet 3 30");
        // The expected angles fit 30 degrees an hour plus half a degree a minute for the hour
        // hand, 3*30 + 30*0.5 = 105, and 6 degrees a minute for the minute hand, 30*6 = 180, both
        // negated.
        Assert.Equal(-105f, Object("Canvas", "Clock/HourHand").transform.localEulerAngles.z);
        Assert.Equal(-180f, Object("Canvas", "Clock/MinuteHand").transform.localEulerAngles.z);
        Animator animator = Object("Canvas", "Clock").GetComponent<Animator>();
        // ClockAnima switches the Clock's Animator, which is read back through enabled.
        Run("ClockAnima Off");
        Assert.False(animator.enabled);
        Run("ClockAnima On");
        Assert.True(animator.enabled);
    }

    [Fact]
    public void MistakesAreLoggedAndTheNextStepRuns()
    {
        // Each faulty step is logged instead of ending the run: an unknown name, an empty step,
        // letters where numbers are needed, and a missing argument. SoundOn Rain after them still
        // plays.
        Run("Dance", "", "ClockSet a b", "SoundOn", "SoundOn Rain");
        string log = console.ToString();
        Assert.Contains("Ne postoji HANDLER za funkciju : Dance", log);
        Assert.Contains("Nema akcije za ovaj deo price!!!", log);
        Assert.Contains("FormatException", log);
        Assert.Contains("ArgumentOutOfRangeException", log);
        Assert.True(Playing("Rain"));
    }
}
