/*
 * Redraws the game screen every frame from the current-element atom and the Game state. The screen
 * shows the element's name, icon, description and type, the challenge text in Challenge mode, one
 * clickable entry per relation, the history trail, a back button and an overlay. Start decides
 * which first-time overlays to show through LTProgress. OverlayConfirm moves from intro to
 * tutorial and finally ends the game once the goal is reached. Clicking a connection calls
 * Game.Move, and the back button calls Game.StepBack.
 */
using System;
using System.Linq;
using Atoms;
using UnityEngine;
using UnityEngine.UIElements;
using U3;
using Utils;

public class GameGUI : GUIBehaviour
{
    [SerializeField] private ElementAtom _currentElement;
    [SerializeField] private Game _game;
    [SerializeField] private LTProgressAtom _ltProgress;

    [SerializeField] private MissionAtom _missionIn;
    [SerializeField] private IntAtom _modeIn;

    Selection<Label, object, object> _title;
    Selection<Label, object, object> _description;
    Selection<Image, object, object> _icon;

    Selection<VisualElement, Relation, object> _connections;
    Selection<VisualElement, Element, object> _history;

    Selection<VisualElement, object, object> _backButton;
    Selection<VisualElement, object, object> _endgameScreen;
    Selection<VisualElement, object, object> _overlay;

    [Multiline][SerializeField] private string _tutorialText = "";
    [Multiline][SerializeField] private string _victoryText = "";
    Selection<Label, object, object> _overlayText;
    Selection<Label, object, object> _overlayTitle;

    bool _tutorialActive = false;
    bool _introActive = false;

    Selection<Label, object, object> _tooltip;
    Selection<Label, object, object> _challenge;

    private void Start()
    {
        _title = panel.rootVisualElement.Find<Label>("current-title");
        _description = panel.rootVisualElement.Find<Label>("current-description");
        _tooltip = panel.rootVisualElement.Find<Label>("current-tooltip");
        _icon = panel.rootVisualElement.Find<Image>("current-icon");

        _challenge = panel.rootVisualElement.Find<Label>("challenge");

        _endgameScreen = panel.rootVisualElement.Find("game-end");

        _backButton = panel.rootVisualElement.Find("back-button")
            .OnEvent<MouseUpEvent>((_, __, ___, ____) => _game.StepBack());

        // Both lists start bound to empty arrays so that Update can rebind them to live data on
        // every frame.
        _connections = panel.rootVisualElement.Find("connections-bar").SelectAll<VisualElement>().Bind<Relation>(new Relation[0]);
        _history = panel.rootVisualElement.Find("history-bar").SelectAll<VisualElement>().Bind<Element>(new Element[0]);
        _overlay = panel.rootVisualElement.Find("overlay");
        panel.rootVisualElement.Find("overlay-confirm").OnEvent<MouseUpEvent>((_, __, ___, ____) => OverlayConfirm());
        _overlayText = panel.rootVisualElement.Find<Label>("overlay-text");
        _overlayTitle = panel.rootVisualElement.Find<Label>("overlay-title");

        // ShowMissionIntro records the intro as seen, so it is only asked when the mission
        // actually has intro text.
        _introActive = _missionIn.Value.Intro != "" && _ltProgress.Value.ShowMissionIntro(_missionIn.Value);
        // When an intro is due, short-circuiting leaves the tutorial flag untouched;
        // OverlayConfirm asks for it again after the intro is dismissed.
        _tutorialActive = !_introActive && _ltProgress.Value.ShowTutorial();
    }

    private void OverlayConfirm()
    {
        if(_introActive)
        {
            // This asks only now, so the tutorial is marked as seen only when it is about to be
            // shown.
            _tutorialActive = _ltProgress.Value.ShowTutorial();
            _introActive = false;

            return;
        }
        
        if(_tutorialActive)
        {
            _tutorialActive = false;

            return;
        }

        // With no intro, no tutorial and no goal, the overlay is hidden and a confirm does
        // nothing.
        if (_game.GoalReached)
        {
            _game.End();
        }
    }

    private void Update()
    {
        _title.Label(_currentElement.Value.name);
        _icon.Texture(_currentElement.Value.Type.Icon);
        _icon.Call((element, binding, selection) => element.tintColor = _currentElement.Value.Type.Color);
        _description.Label(_currentElement.Value.Description);
        _tooltip.Label(_currentElement.Value.Type.IngameName);
        // Outside Challenge mode the label is set to an empty string.
        _challenge.Label((label, _) => _modeIn.Value == (int)LTProgress.Mode.Challenge ? "Challenge: " + _missionIn.Value.ChallengeText : "");

        // Entries are rebuilt from the current element's relations. These include
        // backward-traversable relations that point into it, so one entry can lead either way. An
        // entry is disabled when it reuses a relation or would revisit an element.
        _connections = _connections
            .Bind(_currentElement.Value.Relations)
            .Join<Label>()
            .Classed("connection", true)
            .OnEvent<MouseUpEvent>((label, relation, _, __) => _game.Move(relation))
            .Call((element, relation, _) => element.SetEnabled(_game.IsRelationTraversable(relation)))
            .FragileOrder(_currentElement.Value.Relations);
        
        // An entry shows the forward description when the current element is the From end and the
        // backward one otherwise; for A→B viewed at B, the backward text appears.
        _connections
            .ForwardSingleData<Label>("relation", "relation-type")
            .Label((label, relation) => relation.From == _currentElement.Value ? relation.Type.ForwardDesc : relation.Type.BackwardsDesc);
        // The icon and tint belong to the element at the far end of the relation, not the current
        // one.
        _connections
            .ForwardSingleData<Image>("icon", "relation-icon")
            .Texture((image, relation) => relation.From == _currentElement.Value ? relation.To.Type.Icon : relation.From.Type.Icon)
            .Call((image, relation, _) => image.tintColor = relation.From == _currentElement.Value ? relation.To.Type.Color : relation.From.Type.Color);
        _connections
            .ForwardSingleData<Label>("element", "relation-target")
            .Label((label, relation) => relation.From == _currentElement.Value ? relation.To.name : relation.From.name);

        // There is one entry per element already left; the current element is not part of the
        // history.
        _history = _history
            .Bind(_game.HistoryElements)
            .Join<VisualElement>()
            .Classed("history-entry", true);

        _history.
            ForwardSingleData<Image>(null, "history-icon")
            .Texture((image, element) => element.Type.Icon)
            .Call((image, element, _) => image.tintColor = element.Type.Color) ;
        _history.
            ForwardSingleData<Label>(null, "history-title")
            .Label((label, element) => element.name);

        _backButton.SetVisibleAndEnabled(_game.HistoryElements.Count > 0);

        // The tutorial or the intro (never both at once), else the victory.
        _overlay.SetVisibleAndEnabled(_tutorialActive || _introActive || _game.GoalReached);
        // Checking the tutorial before the intro matches the flags set in Start and
        // OverlayConfirm, and victory text appears only after both are dismissed.
        if (_tutorialActive)
        {
            _overlayText.Label(_tutorialText);
            _overlayTitle.Label("Tutorial");
        }
        else if(_introActive)
        {            
            _overlayText.Label(_missionIn.Value.Intro);
            _overlayTitle.Label("Intro");
        }
        else if (_game.GoalReached)
        {
            _overlayText.Label(_victoryText);
            _overlayTitle.Label("You win!");
        }
    }
}
