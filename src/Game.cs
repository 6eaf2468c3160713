/*
 * Tracks the player's walk through the element graph. The walk starts at the mission's starting
 * element, which is written into the shared current-element atom. Move checks traversability,
 * pushes the current element and the relation onto two parallel history lists, and then steps to
 * the relation's other end. StepBack pops one entry from each list. End reports the number of
 * moves as the score to the menu.
 */
using System.Collections.Generic;
using Atoms;
using UnityEngine;

public class Game : MonoBehaviour
{
    [SerializeField] private ElementAtom _currentElementOut;
    
    [SerializeField] private MenuAtom _mainMenuIn;
    [SerializeField] private MissionAtom _missionIn;
    [SerializeField] private IntAtom _modeIn;

    [SerializeField] private Element _gameTargetElement;

    private readonly List<Element> _historyElements = new List<Element>();
    private readonly List<Relation> _historyRelations = new List<Relation>();
    private bool _goalReached = false;

    public IReadOnlyList<Element> HistoryElements => _historyElements;
    public IReadOnlyList<Relation> HistoryRelations => _historyRelations;
    public bool GoalReached => _goalReached;

    private void Awake()
    {
        // The mission atom must be set before this scene's Awake runs; Menu.StartGame sets it
        // before loading the scene.
        _currentElementOut.Value = _missionIn.Value.StartingElement;
    }

    public bool IsRelationTraversable(Relation rel)
    {
        Element target = null;
        // The forward direction is tested first, so the backward branch only applies when the
        // current element is not the usable From end.
        if (rel.Type.ForwardTraversable && rel.From == _currentElementOut.Value)
        {
            target = rel.To;
        }
        else if (rel.Type.BackwardsTraversable && rel.To == _currentElementOut.Value)
        {
            target = rel.From;
        }
        else
        {
            return false;
        }
        
        // Each relation may be used at most once along a path.
        if (_historyRelations.Contains(rel))
            return false;

        // The history holds the earlier elements but not the current one, so this check forbids
        // returning to any element already left.
        if (_historyElements.Contains(target))
            return false;

        return true;
    }

    /// <summary>
    /// Moves over a traversable relation only; in Challenge mode the target counts only when the
    /// mission's challenge passes.
    /// </summary>
    public void Move(Relation rel)
    {
        if (!IsRelationTraversable(rel))
            return;

        _historyElements.Add(_currentElementOut.Value);
        _historyRelations.Add(rel);
        // The other end of the relation becomes the new current element; for example, moving over
        // A→B while at B leads to A.
        _currentElementOut.Value = rel.From == _currentElementOut.Value ? rel.To : rel.From;

        // The mode is stored as an int in the atom, so it is compared against the enum cast to
        // int.
        _goalReached = _currentElementOut.Value == _gameTargetElement
            && (_modeIn.Value != (int)LTProgress.Mode.Challenge || _missionIn.Value.ValidateChallenge(_historyElements, _historyRelations));
    }

    public void StepBack()
    {
        // This needs at least one history entry; the GUI shows the back button only when the
        // history is non-empty.
        _currentElementOut.Value = _historyElements[_historyElements.Count - 1];
        _historyElements.RemoveAt(_historyElements.Count - 1);
        _historyRelations.RemoveAt(_historyRelations.Count - 1);
        _goalReached = false;
    }

    public void End()
    {
        // The score is the number of moves made; for example, the path A→B→C leaves a history of
        // [A, B] and scores 2.
        _mainMenuIn.Value.StopGame(_historyElements.Count);
    }
}
