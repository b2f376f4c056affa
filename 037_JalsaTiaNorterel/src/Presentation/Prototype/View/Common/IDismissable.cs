using System;
using UnityEngine;
using UniRx;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Common
{
    /// <summary>
    /// An object that can be dismissed and reports when it has been.
    /// </summary>
    public interface IDismissable
    {
        IObservable<Unit> OnDismissAsObservable { get; }

        /// <summary>
        /// Dismiss this Entity.
        /// </summary>
        /// <param name="sound">If you need sound effect, set true.</param>
        void Dismiss(bool sound = false);
    }
}
