/*
 * Component that forwards a MissionEvent's argument to its MissionUnityEvent response.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    public class MissionListener : GameEventListener<Mission, MissionUnityEvent, MissionEvent> { }
}
