/*
 * Makes a stream of pointer events drag a Rect: each event moves the Rect's transform to the
 * pointer's screen position, converted through the current root's 2D camera.
 */
using System;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using UniRx;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace ZennoVik {
    public static class IObservableExtension {
        public static IDisposable SubscribeToPosition(this IObservable<UnityEngine.EventSystems.PointerEventData> self, Rect target) {
            return self.Subscribe(x => {
               target.transform.position = Root.currentRoot.camera2D.ScreenToWorldPoint(x.position);
            });
        }
    }
}
