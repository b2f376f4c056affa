using System;
using UniRx;

namespace UnityModule
{
    /// <summary>
    /// The app-wide switch for input: views registered with RegisterEventActivationHandler take
    /// events only while it is active. It starts active.
    /// </summary>
    public class EventActivator : Singleton<EventActivator>
    {
        readonly Subject<bool> changeSubject = new Subject<bool>();
        bool isActive = true;

        public bool IsActive() => isActive;

        public void Activate() => Change(true);

        public void Deactivate() => Change(false);

        public IObservable<Unit> OnActivateAsObservable() => changeSubject.Where(x => x).AsUnitObservable();

        public IObservable<Unit> OnDeactivateAsObservable() => changeSubject.Where(x => !x).AsUnitObservable();

        void Change(bool active)
        {
            isActive = active;
            changeSubject.OnNext(active);
        }
    }
}
