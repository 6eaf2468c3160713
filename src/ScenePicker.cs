/*
 * A serializable holder for the scene name used in additive loads and unloads.
 */
using System;
using UnityEngine;

[Serializable]
public class ScenePicker
{
    public string SceneName;
}
