/*
 * A mission asset that holds the starting element, the intro text, whether a challenge is offered,
 * the challenge text and the rule that judges a finished path.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu]
public class Mission : ScriptableObject
{
    [SerializeField] private Element _startingElement;
    [Multiline][SerializeField] private string _intro;
    [SerializeField] private bool _challangeAvailable;
    [SerializeField] private Element _challengeMustContainElement;
    [SerializeField] private string _challengeText = "";

    public bool ChallangeAvailable => _challangeAvailable;
    public string ChallengeText => _challengeText;
    public Element StartingElement => _startingElement;
    public string Intro => _intro;

    /// <summary>
    /// This passes when no required element is set. Otherwise the required element must be in the
    /// element history, which holds only elements already left, so the final element does not
    /// count.
    /// </summary>
    public virtual bool ValidateChallenge(IReadOnlyCollection<Element> elementHistory, IReadOnlyCollection<Relation> relationHistory)
    {
        if (_challengeMustContainElement != null && !elementHistory.Contains(_challengeMustContainElement))
            return false;
        
        return true;
    }
}
