// The start: does the engine's part that Unity's scene files, asset files and build settings would
// hold, then loads the Disclaimer scene and runs the stand-in's text screen.
using System;
using Atoms;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;

SampleGame.Build();
SceneManager.LoadSceneAsync("Disclaimer", LoadSceneMode.Single);
TextScreen.Run(Console.In, Console.Out);

/// <summary>
/// The atoms, a small sample world and the three scenes, with their components' fields set as the
/// inspector would.
/// </summary>
public static class SampleGame
{
    public static void Build()
    {
        var currentElement = ScriptableObject.Load<ElementAtom>("CurrentElement");
        var missionAtom = ScriptableObject.Load<MissionAtom>("Mission");
        var modeAtom = ScriptableObject.Load<IntAtom>("Mode");
        var menuAtom = ScriptableObject.Load<MenuAtom>("Menu");
        var progressAtom = ScriptableObject.Load<LTProgressAtom>("LTProgress");

        var place = ScriptableObject.Load<ElementType>("Place", "_icon", new Texture { name = "place" }, "_color", new Color(0.2f, 0.6f, 0.2f), "_ingameName", "Location");
        var person = ScriptableObject.Load<ElementType>("Person", "_icon", new Texture { name = "person" }, "_color", new Color(0.8f, 0.4f, 0.1f));
        var village = ScriptableObject.Load<Element>("Village", "_type", place, "_description", "Where every journey starts.");
        var forest = ScriptableObject.Load<Element>("Forest", "_type", place, "_description", "Old trees and narrow paths.");
        var hermit = ScriptableObject.Load<Element>("Hermit", "_type", person, "_description", "He knows where the river goes.");
        var mill = ScriptableObject.Load<Element>("Mill", "_type", place, "_description", "Its wheel turns in the river.");
        var castle = ScriptableObject.Load<Element>("Castle", "_type", place, "_description", "The journey's end.");

        var road = ScriptableObject.Load<RelationType>("Road", "_backwardsTraversable", true, "forwardDesc", "Walk to", "backwardsDesc", "Walk back to");
        var river = ScriptableObject.Load<RelationType>("River", "forwardDesc", "Drift down to", "backwardsDesc", "Swim up to");
        Relation Link(RelationType type, Element from, Element to) => ScriptableObject.Load<Relation>(from.name + " - " + to.name, "_type", type, "_from", from, "_to", to);
        var relations = new[]
        {
            Link(road, village, forest), Link(road, village, mill), Link(road, forest, hermit),
            Link(river, forest, mill), Link(road, mill, castle), Link(river, hermit, castle)
        };

        var roadToCastle = ScriptableObject.Load<Mission>("Road to the castle", "_startingElement", village, "_intro", "");
        var hermitsWay = ScriptableObject.Load<Mission>("The hermit's way", "_startingElement", forest,
            "_intro", "A hermit lives in the forest. They say he knows a way to the castle.",
            "_challangeAvailable", true, "_challengeMustContainElement", hermit, "_challengeText", "Meet the Hermit on your way.");

        UIDocument Panel(GameObject gameObject, string view)
        {
            gameObject.AddComponent<EventSystem>();
            return gameObject.AddComponent<UIDocument>("visualTreeAsset", "UI/" + view + ".uxml");
        }

        Engine.AddScene("Disclaimer", () =>
        {
            var disclaimer = new GameObject("Disclaimer");
            disclaimer.AddComponent<Disclaimer>("panel", Panel(disclaimer, "Disclaimer"), "_confirmString", "This is a sample game. Continue",
                "_menuScene", new ScenePicker { SceneName = "Menu" });
        });
        Engine.AddScene("Menu", () =>
        {
            var root = new GameObject("Menu");
            var progress = root.AddComponent<LTProgress>("_registerTo", progressAtom);
            var menu = root.AddComponent<Menu>("_missionOut", missionAtom, "_modeOut", modeAtom, "_registerToAtom", menuAtom,
                "_scene", new ScenePicker { SceneName = "Game" }, "_progress", progress,
                "_missions", new[] { roadToCastle, hermitsWay }, "_firstGameLaunchMission", hermitsWay);
            root.AddComponent<MenuGUI>("panel", Panel(root, "Menu"), "_menu", menu, "_progress", progress);
            root.AddComponent<AllRelations>("_relations", relations);
        });
        Engine.AddScene("Game", () =>
        {
            var root = new GameObject("Game");
            var game = root.AddComponent<Game>("_currentElementOut", currentElement, "_mainMenuIn", menuAtom, "_missionIn", missionAtom,
                "_modeIn", modeAtom, "_gameTargetElement", castle);
            root.AddComponent<GameGUI>("panel", Panel(root, "Game"), "_currentElement", currentElement, "_game", game,
                "_ltProgress", progressAtom, "_missionIn", missionAtom, "_modeIn", modeAtom,
                "_tutorialText", "Click a connection to move along it. Reach the Castle; your score is the number of places you left behind.",
                "_victoryText", "You reached the Castle.");
        });
    }
}
