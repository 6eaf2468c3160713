/*
 * Starts and stops game sessions. StartGame publishes the chosen mission and mode through atoms
 * and then loads the game scene additively. StopGame saves the score under the remembered mission
 * and mode, then unloads the scene. Awake registers this menu in an atom so that Game can call
 * StopGame. On the very first launch, Start goes straight into a set mission in Normal mode.
 */
using System.Collections.Generic;
using Atoms;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class Menu : MonoBehaviour
{
    [SerializeField] private MissionAtom _missionOut;

    [SerializeField] private IntAtom _modeOut;

    [SerializeField] private MenuAtom _registerToAtom;

    [SerializeField] private ScenePicker _scene = new();
    
    [SerializeField] private LTProgress _progress;
    [SerializeField] private Mission[] _missions;
    [SerializeField] private Mission _firstGameLaunchMission;

    Mission _runningMission;
    LTProgress.Mode _runningMode;
    bool _gameRunning = false;

    public bool GameRunning => _gameRunning;
    public IReadOnlyList<Mission> Missions => _missions;

    private void Awake()
    {
        _registerToAtom.Value = this;
    }

    private void Start()
    {
        if (_progress.SkipToFirstMission())
            StartGame(_firstGameLaunchMission, LTProgress.Mode.Normal);
    }

    public void StartGame(Mission mission, LTProgress.Mode mode)
    {
        // The atoms are written before the scene loads, so Game's Awake reads this mission and
        // mode.
        _missionOut.Value = mission;
        _modeOut.Value = (int)mode;
        _runningMission = mission;
        _runningMode = mode;

        SceneManager.LoadSceneAsync(_scene.SceneName, LoadSceneMode.Additive);

        _gameRunning = true;
    }

    public void StopGame(int score)
    {
        // This relies on an earlier StartGame call to have set the running mission and mode.
        _progress.SaveLTProgress(_runningMission, _runningMode, score);

        _runningMode = LTProgress.Mode.Normal;
        _runningMission = null;

        SceneManager.UnloadSceneAsync(_scene.SceneName);

        _gameRunning = false;
    }
}
