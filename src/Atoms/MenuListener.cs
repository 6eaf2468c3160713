/*
 * Component that forwards a MenuEvent's argument to its MenuUnityEvent response.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    public class MenuListener : GameEventListener<Menu, MenuUnityEvent, MenuEvent> { }
}
