/*
 * Tween value kinds numbered from one, plus parameterless update and completion callbacks.
 */
using System;
using UnityEngine;

namespace ZennoVik.Tweens
{
    public enum ValueType
    {
        Float = 1,
        Vector3 = 2,
        Vector2 = 3,
        Color = 4,
    }

    public delegate void OnUpdateCallback();
    public delegate void OnCompleteCallback();
}
