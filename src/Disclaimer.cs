/*
 * Shows a disclaimer panel whose confirm label stays disabled, with a countdown, until five
 * seconds after the level loads. Clicking it loads the menu scene additively once, and Update then
 * hides the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;
using U3;
using Utils;

public class Disclaimer : GUIBehaviour
{
    [SerializeField] private string _confirmString = "";
    [SerializeField] private ScenePicker _menuScene = new();

    static float _timeToConfirm = 5f; 

    private bool _gameStarted = false;

    Selection<Label, object, object> _confirmButton;

    private void Start()
    {
        _confirmButton = panel.rootVisualElement.Find<Label>("disclaimer-confirm");
        // The label starts disabled; Update turns it on once the wait has passed.
        _confirmButton.OnEvent<MouseUpEvent>((_, __, ___, ____) => StartGame()).SetEnabled(false);
    }

    private void StartGame()
    {
        // Repeated clicks must not load the menu scene a second time.
        if (_gameStarted)
            return;

        SceneManager.LoadSceneAsync(_menuScene.SceneName, LoadSceneMode.Additive);
        _gameStarted = true;
    }

    private void Update()
    {
        SetDisplayed(!_gameStarted);

        bool enableConfirm = Time.timeSinceLevelLoad > _timeToConfirm; 
        // At 2.3 s the label reads the confirm text plus " (3s)", because CeilToInt(5 - 2.3)
        // rounds 2.7 up to 3.
        _confirmButton.Label(enableConfirm ? _confirmString : (_confirmString + $" ({Mathf.CeilToInt(_timeToConfirm - Time.timeSinceLevelLoad)}s)"));
        _confirmButton.SetEnabled(enableConfirm);
    }
}
