/*
 * Component that forwards an LTProgressEvent's argument to its LTProgressUnityEvent response.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    public class LTProgressListener : GameEventListener<LTProgress, LTProgressUnityEvent, LTProgressEvent> { }
}
