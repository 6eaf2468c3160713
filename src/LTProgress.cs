/*
 * Stores per-mission scores and first-time flags in PlayerPrefs and registers itself in an atom on
 * Awake so that other scenes can reach it. The first-time methods read and set a key together.
 * Each returns true only on its first call, because the key is written straight away.
 */
using UnityEngine;
using Atoms;

public class LTProgress : MonoBehaviour
{
    public enum Mode
    {
        Normal, Challenge 
    }

    [SerializeField] private LTProgressAtom _registerTo;

    private void Awake()
    {
        _registerTo.Value = this;
    }

    /// <summary>
    /// Returns null when no score has been saved for this mission and mode.
    /// </summary>
    public int? GetLTProgress(Mission mission, Mode mode)
    {
        if (!PlayerPrefs.HasKey(Key(mission, mode)))
            return null;

        return PlayerPrefs.GetInt(Key(mission, mode));
    }

    public void SaveLTProgress(Mission mission, Mode mode, int score)
    {        
        // The newest score replaces any earlier one, whatever its value.
        PlayerPrefs.SetInt(Key(mission, mode), score);
        PlayerPrefs.Save();
    }

    public bool ShowMissionIntro(Mission mission)
    {
        var key = "intro_" + mission.name;
        var firstGame = !PlayerPrefs.HasKey(key);
        PlayerPrefs.SetString(key, "");
        PlayerPrefs.Save();
        return firstGame;
    }

    public bool ShowTutorial()
    {
        var key = "tutorial";
        var firstGame = !PlayerPrefs.HasKey(key);
        PlayerPrefs.SetString(key, "");
        PlayerPrefs.Save();
        return firstGame;
    }

    public bool SkipToFirstMission()
    {
        var key = "first-game";
        var firstGame = !PlayerPrefs.HasKey(key);
        PlayerPrefs.SetString(key, "");
        PlayerPrefs.Save();
        return firstGame;
    }

    /// <summary>
    /// For example, a mission asset named M1 in Challenge mode uses the key "score_M1_Challenge".
    /// </summary>
    private static string Key(Mission mission, Mode mode) => "score_" + mission.name + "_" + mode.ToString();
}
