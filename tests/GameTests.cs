/*
 * Drives the sample game end to end through the engine's text screen, plus a few tests that wire
 * atoms, relations, events and the mocker by hand. Each test gets a fresh progress file and a
 * reset engine from the constructor. Tests then load scenes, advance simulated time with frames,
 * and click numbered screen lines found by their text. A second Launch in the same test keeps the
 * progress file and resets only the engine, which is how restarts and persisted progress are
 * checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Atoms;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts with its own progress file
    /// and a reset engine.
    /// </summary>
    public GameTests()
    {
        NewProgress();
    }

    /// <summary>
    /// Rendered again on every read, so each assertion sees the state after the latest frame or
    /// click.
    /// </summary>
    private static string Screen => TextScreen.Show();

    private static void NewProgress()
    {
        // A new GUID file name per call keeps saved progress from leaking between tests or between
        // the two halves of a test that calls this again.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
        Engine.Reset();
    }

    /// <summary>
    /// Simulated time moves only in the first frame. The next two frames add no time, so Frames(6f)
    /// advances exactly six seconds.
    /// </summary>
    private static void Frames(float seconds = 0.1f)
    {
        for (int i = 0; i < 3; i++)
            Engine.Frame(i == 0 ? seconds : 0f);
    }

    /// <summary>
    /// Clicks the first clickable line of the text screen that holds the text, then runs frames.
    /// </summary>
    private static void Click(string text)
    {
        // The [^\n]* keeps the index and the text on one line, and Escape makes text such as "The
        // hermit's way" match literally. For a line "[3] ... Mill", this clicks 3. If no line
        // holds the text, the group is empty and int.Parse throws.
        TextScreen.Click(int.Parse(Regex.Match(Screen, @"\[(\d+)\][^\n]*" + Regex.Escape(text)).Groups[1].Value));
        Frames();
    }

    private static void LoadDisclaimer()
    {
        // Only the engine is reset, so PlayerPrefs progress from an earlier launch in the same
        // test is kept.
        Engine.Reset();
        SampleGame.Build();
        SceneManager.LoadSceneAsync("Disclaimer", LoadSceneMode.Single);
        // A zero-length frame lets the disclaimer load without starting its countdown.
        Engine.Frame(0f);
    }

    /// <summary>
    /// Starts the program as the example does and passes the disclaimer; the first launch is marked
    /// as done unless told otherwise, so that the menu shows.
    /// </summary>
    private static void Launch(bool presetFirstLaunch = true)
    {
        LoadDisclaimer();
        if (presetFirstLaunch)
            PlayerPrefs.SetString("first-game", "");
        // Six seconds outlasts the disclaimer's five-second countdown, so Continue is enabled when
        // clicked.
        Frames(6f);
        Click("Continue");
    }

    private static void WinRoadToTheCastle()
    {
        // Launch presets the first launch, so entering the mission shows the tutorial overlay,
        // which the OK click dismisses before the moves.
        Launch();
        Click("Road to the castle");
        Click("OK");
        Click("Mill");
        Click("Castle");
    }

    [Fact]
    public void DisclaimerCountsDownThenLoadsTheMenuOnce()
    {
        LoadDisclaimer();
        Assert.Contains("Continue (5s) (disabled)", Screen);
        // 5 − 3.5 leaves 1.5 seconds, shown as 2s, so the remaining time is rounded up. After two
        // more seconds, the button loses its count and "(disabled)".
        Engine.Frame(3.5f);
        Assert.Contains("Continue (2s) (disabled)", Screen);
        Engine.Frame(2f);
        Assert.Contains("Continue" + Environment.NewLine, Screen);

        // Both clicks land before the next frame; a scene count of 2, the same as after a win
        // returns to the menu, shows the second click added no load.
        TextScreen.Click(1);
        TextScreen.Click(1);
        Engine.Frame(0.1f);
        Assert.Equal(2, SceneManager.sceneCount);
        Assert.DoesNotContain("Disclaimer", Screen);
    }

    [Fact]
    public void FirstLaunchGoesStraightIntoTheFirstMission()
    {
        Launch(presetFirstLaunch: false);
        Assert.DoesNotContain("== Menu", Screen);
        Assert.Contains("A hermit lives in the forest.", Screen);
        Assert.DoesNotContain("Challenge:", Screen);

        // Progress from the first launch is kept, so the second launch opens the menu instead of
        // the mission.
        Launch(presetFirstLaunch: false);
        Assert.Contains("== Menu", Screen);
        Assert.DoesNotContain("== Game", Screen);
    }

    [Fact]
    public void MenuListsMissionsForThePickedMode()
    {
        Launch();
        // Neither mission has a score yet, so both show "--".
        Assert.Equal(2, Regex.Matches(Screen, "<main-menu-score> --").Count);
        Assert.Contains("<main-menu-mode main-menu-mode-picked> Normal", Screen);

        Click("Challenge");
        Assert.Contains("<main-menu-mode main-menu-mode-picked> Challenge", Screen);
        Assert.Contains("Road to the castle (disabled)", Screen);
        // The line ends right after the name, meaning this mission has no "(disabled)" suffix in
        // Challenge mode.
        Assert.Contains("The hermit's way" + Environment.NewLine, Screen);

        Click("The hermit's way");
        Assert.DoesNotContain("== Menu", Screen);
    }

    [Fact]
    public void MissionStartsWithItsMode()
    {
        Launch();
        Click("Challenge");
        Click("The hermit's way");
        Assert.Matches("(?m)^  Forest$", Screen);
        Assert.Contains("Challenge: Meet the Hermit on your way.", Screen);
    }

    [Fact]
    public void GameScreenShowsTheCurrentElement()
    {
        Launch();
        Click("Road to the castle");
        // The current element is one indented line: icon colour, name, type and description. The
        // Hermit line ends after its type.
        Assert.Matches("(?m)^  icon RGBA\\(0.200, 0.600, 0.200, 1.000\\)\\s+Village\\s+Location\\s+Where every journey starts.$", Screen);
        Assert.DoesNotContain("Challenge:", Screen);

        Click("Forest");
        Click("Hermit");
        Assert.Matches("(?m)^  icon RGBA\\(0.800, 0.400, 0.100, 1.000\\)\\s+Hermit\\s+Person$", Screen);
    }

    [Fact]
    public void MovesFollowTraversableRelations()
    {
        Launch();
        Click("Road to the castle");
        Click("Forest");
        // Going back to the visited Village is shown but disabled, while the Hermit and the Mill
        // are offered under their own verbs.
        Assert.Contains("Walk back to | icon RGBA(0.200, 0.600, 0.200, 1.000) | Village (disabled)", Screen);
        Assert.Contains("<connection> | Walk to | icon RGBA(0.800, 0.400, 0.100, 1.000) | Hermit" + Environment.NewLine, Screen);
        Assert.Contains("Drift down to | icon RGBA(0.200, 0.600, 0.200, 1.000) | Mill" + Environment.NewLine, Screen);
        Assert.Contains("<history-title> Village", Screen);

        Click("Mill");
        Assert.DoesNotContain("Swim up to", Screen);
        Assert.Contains("Village (disabled)", Screen);
        Assert.Contains("<history-title> Forest", Screen);
    }

    [Fact]
    public void BackReturnsToThePreviousElement()
    {
        Launch();
        Click("Road to the castle");
        Assert.DoesNotContain("Back", Screen);

        Click("Forest");
        Click("Back");
        Assert.Matches("(?m)^  Village$", Screen);
        Assert.DoesNotContain("Back", Screen);
        // Going back also removes the entry from the history, so no history section remains.
        Assert.DoesNotContain("history", Screen);
        Assert.Contains("Forest" + Environment.NewLine, Screen);
    }

    [Fact]
    public void OverlaysShowTheIntroThenTheTutorial()
    {
        Launch(presetFirstLaunch: false);
        Assert.Contains("Intro", Screen);
        Click("OK");
        Assert.Contains("Tutorial", Screen);
        Click("OK");
        Assert.DoesNotContain("OK", Screen);

        // A fresh progress file makes the tutorial show again, while the preset first launch skips
        // the intro.
        NewProgress();
        Launch();
        Click("Road to the castle");
        Assert.Contains("Tutorial", Screen);
        Assert.DoesNotContain("Intro", Screen);
    }

    [Fact]
    public void WinSavesTheScoreAndReturnsToTheMenu()
    {
        WinRoadToTheCastle();
        Assert.Contains("You win!", Screen);
        Assert.Contains("You reached the Castle.", Screen);

        Click("OK");
        Assert.Equal(2, SceneManager.sceneCount);
        Assert.Matches("Road to the castle\\s+<main-menu-score> 2", Screen);
        Click("Challenge");
        // Scores are kept per mode: the normal win leaves Challenge at "--".
        Assert.Matches("Road to the castle \\(disabled\\)\\s+<main-menu-score> --", Screen);
    }

    [Fact]
    public void ChallengeWinsOnlyWhenItPasses()
    {
        Launch();
        Click("Challenge");
        Click("The hermit's way");
        // Two overlays are dismissed before the first move.
        Click("OK");
        Click("OK");
        Click("Mill");
        Click("Castle");
        // Reaching the Castle without meeting the Hermit does not pass "Meet the Hermit on your
        // way".
        Assert.DoesNotContain("You win!", Screen);

        Click("Back");
        Click("Back");
        Click("Hermit");
        Click("Castle");
        Assert.Contains("You win!", Screen);
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        WinRoadToTheCastle();
        Click("OK");

        Launch(presetFirstLaunch: false);
        Assert.Matches("Road to the castle\\s+<main-menu-score> 2", Screen);
        Click("Road to the castle");
        // The tutorial was already seen before the restart, so it is not shown again.
        Assert.DoesNotContain("Tutorial", Screen);
    }

    [Fact]
    public void RelationsTraverseOnlyInAllowedDirectionsOverUnusedRelationsToUnvisitedElements()
    {
        var oneWay = ScriptableObject.Load<RelationType>("One way");
        // Load takes the asset name, then field name and value pairs.
        var twoWay = ScriptableObject.Load<RelationType>("Two way", "_backwardsTraversable", true);
        var backOnly = ScriptableObject.Load<RelationType>("Back only", "_forwardTraversable", false, "_backwardsTraversable", true);
        var a = ScriptableObject.Load<Element>("A");
        var b = ScriptableObject.Load<Element>("B");
        var c = ScriptableObject.Load<Element>("C");
        Relation Link(RelationType type, Element from, Element to) => ScriptableObject.Load<Relation>(from.name + to.name, "_type", type, "_from", from, "_to", to);
        var aToB = Link(oneWay, a, b);
        var cB = Link(twoWay, c, b);
        var aC = Link(twoWay, a, c);
        var bA = Link(backOnly, b, a);
        // Relations lists, in creation order, each relation that can be left from the element: a
        // forward over aToB and aC, and backwards over the back-only bA. b only leaves backwards
        // over the two-way cB; aToB cannot be walked backwards and bA not forwards.
        Assert.Equal(new[] { aToB, aC, bA }, a.Relations);
        Assert.Equal(new[] { cB }, b.Relations);

        var mission = ScriptableObject.Load<MissionAtom>("Mission");
        mission.Value = ScriptableObject.Load<Mission>("M", "_startingElement", b);
        Game game = null;
        // The factory runs when the scene loads, which sets game; the target element is a.
        Engine.AddScene("Game", () => game = new GameObject("Game").AddComponent<Game>("_currentElementOut", ScriptableObject.Load<ElementAtom>("Current"),
            "_missionIn", mission, "_modeIn", ScriptableObject.Load<IntAtom>("Mode"), "_gameTargetElement", a));
        SceneManager.LoadSceneAsync("Game", LoadSceneMode.Single);
        Engine.Frame(0f);

        Assert.False(game.IsRelationTraversable(aToB));
        // Not traversable from b, so the move is ignored and no history is added.
        game.Move(aToB);
        Assert.Empty(game.HistoryElements);
        game.Move(cB);
        // cB has been used and b is already in the history.
        Assert.False(game.IsRelationTraversable(cB));
        game.Move(aC);
        Assert.False(game.IsRelationTraversable(aToB));
        Assert.Equal(new[] { b, c }, game.HistoryElements);
        // Arriving at a, the target element, reaches the goal.
        Assert.True(game.GoalReached);
    }

    [Fact]
    public void EventsRaiseEveryEnabledListenerLastRegisteredFirst()
    {
        var calls = new List<string>();
        var gameEvent = ScriptableObject.Load<GameEvent>("Event");
        var intEvent = ScriptableObject.Load<IntEvent>("IntEvent");
        var listeners = new List<Behaviour>();
        Engine.AddScene("Events", () =>
        {
            foreach (var name in new[] { "a", "b", "c" })
            {
                var response = new UnityEvent();
                response.AddListener(() => calls.Add(name));
                var intResponse = new IntUnityEvent();
                intResponse.AddListener(i => calls.Add(name + i));
                var listener = new GameObject(name);
                // Listeners go in as a-game 0, a-int 1, b-game 2, b-int 3, and so on; both event
                // types call them last registered first, so c, b, a.
                listeners.Add(listener.AddComponent<GameEventListener>("Event", gameEvent, "Response", response));
                listeners.Add(listener.AddComponent<IntListener>("Event", intEvent, "Response", intResponse));
            }
        });
        SceneManager.LoadSceneAsync("Events", LoadSceneMode.Single);
        Engine.Frame(0f);
        gameEvent.Raise();
        intEvent.Raise(7);
        Assert.Equal(new[] { "c", "b", "a", "c7", "b7", "a7" }, calls);

        calls.Clear();
        // Indexes 2 and 3 are b's two listeners, so only b drops out of both raises.
        listeners[2].enabled = false;
        listeners[3].enabled = false;
        gameEvent.Raise();
        intEvent.Raise(7);
        Assert.Equal(new[] { "c", "a", "c7", "a7" }, calls);
    }

    [Fact]
    public void MockerCreatesItsObjectOnlyWhenItsSceneRunsAlone()
    {
        var progress = ScriptableObject.Load<LTProgressAtom>("LTProgress");
        var mock = new GameObject("Progress");
        // The mock object is made outside any scene.
        mock.AddComponent<LTProgress>("_registerTo", progress);
        Engine.AddScene("Menu", () => { });
        Engine.AddScene("Game", () => new GameObject("Mocker").AddComponent<Mocker>("toCreate", mock));

        SceneManager.LoadSceneAsync("Menu", LoadSceneMode.Single);
        // Game runs next to Menu here, so the mocker creates nothing and the atom stays null.
        SceneManager.LoadSceneAsync("Game", LoadSceneMode.Additive);
        Engine.Frame(0f);
        Assert.Null(progress.Value);

        // Loaded alone, Game's mocker creates the object, which sets the atom.
        SceneManager.LoadSceneAsync("Game", LoadSceneMode.Single);
        Engine.Frame(0f);
        Assert.NotNull(progress.Value);
    }
}
