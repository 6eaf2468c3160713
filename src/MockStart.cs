/*
 * Holds an element atom and a debug starting element, both set in the inspector.
 */
using Atoms;
using UnityEngine;

public class MockStart : MonoBehaviour
{
    [SerializeField] private ElementAtom _startAt;
    [SerializeField] private Element DEBUG_startAt;
}
