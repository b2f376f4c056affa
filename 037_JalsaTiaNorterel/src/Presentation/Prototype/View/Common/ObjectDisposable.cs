/*
 * Relays a dismissal as an event: Dismiss pushes the hitting GameObject into a subject, and the
 * owning view reacts through OnDismissAsObservable; nothing is destroyed here.
 */
using System;
using UnityEngine;
using UniRx;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Common
{
    /// <summary>
    /// 排除アニメーション
    /// </summary>
    public class ObjectDisposable : MonoBehaviour
    {
        private ISubject<GameObject> OnDismissSubject = new Subject<GameObject>();
        public IObservable<GameObject> OnDismissAsObservable => OnDismissSubject;

        /// <summary>
        /// 排除
        /// </summary>
        public void Dismiss(GameObject hitGameObject)
        {
            OnDismissSubject.OnNext(hitGameObject);
        }
    }
}
