/*
 * Asset holding one shared value, handed out by ref and never saved with the asset.
 */
using System;
using UnityEngine;

namespace Atoms
{
    public class GameAtom<T> : ScriptableObject
    {
        [NonSerialized]
        private T _value;
        
        public ref T Value => ref _value;
    }
}
