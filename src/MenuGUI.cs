/*
 * Draws the main menu while no game is running. There is one entry per mission, with a start
 * button and the saved score for the selected mode, plus a row of labels built from the Mode enum.
 * The selected mode is kept locally. Clicking a mode label changes it, and a mission button starts
 * that mission in the selected mode. The bindings are rebuilt on every frame, so scores and
 * enabled states follow the latest choice.
 */
using System;
using System.Linq;
using Atoms;
using U3;
using UnityEngine;
using UnityEngine.UIElements;
using Utils;

public class MenuGUI : GUIBehaviour
{
    [SerializeField] private Menu _menu;
    [SerializeField] private LTProgress _progress;

    Selection<VisualElement, Mission, object> _missionsList;
    Selection<Label, LTProgress.Mode, object> _modeList;
    private LTProgress.Mode _selectedMode;

    private void Start()
    {
        _missionsList = panel.rootVisualElement.Find<VisualElement>("main-menu-list")
            .SelectAll<VisualElement>()
            .Bind<Mission>(new Mission[0]);
        
        _modeList = panel.rootVisualElement.Find<VisualElement>("mode-switch")
            .SelectAll<Label>()
            .Bind<LTProgress.Mode>(new LTProgress.Mode[0]);
    }

    private void Update()
    {
        SetDisplayed(!_menu.GameRunning);

        _missionsList = _missionsList
            .Bind(_menu.Missions)
            .Join<VisualElement>()
            .Classed("main-menu-mission", true);
        // In Challenge mode, a mission's button is disabled unless that mission offers a
        // challenge.
        _missionsList
            .ForwardSingleData<Label>(null, "main-menu-mission-button")
            .Label((label, mission) => mission.name)
            .OnEvent((Label label, Mission mission, int _, MouseUpEvent __) => _menu.StartGame(mission, _selectedMode))
            .Call((label, mission, _) => label.SetEnabled(_selectedMode == LTProgress.Mode.Normal || mission.ChallangeAvailable));
        _missionsList
            .ForwardSingleData<Label>(null, "main-menu-score")
            .Label((label, mission) => ProgressString(mission));

        // One label is made per enum value (Normal and Challenge), and only the selected one gets
        // the picked class.
        _modeList = _modeList
            .Bind(Enum.GetValues(typeof(LTProgress.Mode)).Cast<LTProgress.Mode>().ToArray())
            .Join<Label>()
            .Classed("main-menu-mode", true)
            .Classed("main-menu-mode-picked", (label, mode) => mode == _selectedMode)
            .Label((label, mode) => mode.ToString())
            .OnEvent((Label _, LTProgress.Mode mode, int __, MouseUpEvent ___) => _selectedMode = mode);
    }

    string ProgressString(Mission mission)
    {
        // Because the score is looked up for the selected mode, switching modes changes every
        // shown score.
        var progress = _progress.GetLTProgress(mission, _selectedMode);

        if (!progress.HasValue)
            return "--";
        return progress.Value.ToString();
    }
}
