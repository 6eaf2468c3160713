/*
 * Asset sharing one runtime list that is never replaced and not saved with the asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Atoms
{
    public class GameAtomList<T> : ScriptableObject
    {
        [NonSerialized]
        private readonly List<T> _value = new List<T>();
        
        public List<T> Value => _value;
    }
}
