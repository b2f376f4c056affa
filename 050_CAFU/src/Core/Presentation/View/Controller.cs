using System;
using CAFU.Core.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace CAFU.Core.Presentation.View
{
    /// <summary>
    /// The root behaviour of a scene: in Awake it becomes Instance, makes its presenter through TFactory and
    /// registers it for its scene, then calls OnAwake; Start calls OnStart; OnDestroy undoes the registration.
    /// </summary>
    public abstract class Controller<TController, TPresenter, TFactory> : MonoBehaviour, IController
        where TController : Controller<TController, TPresenter, TFactory>
        where TPresenter : IPresenter, new()
        where TFactory : DefaultPresenterFactory<TPresenter>, new()
    {
        public static TController Instance { get; private set; }

        public TPresenter Presenter { get; private set; }

        object IController.Presenter => Presenter;

        private readonly AsyncSubject<TController> awakeSubject = new AsyncSubject<TController>();

        public T GetPresenter<T>()
        {
            return (T)(object)Presenter;
        }

        /// <summary>Emits this controller once its Awake has run (at once when it already has).</summary>
        public IObservable<TController> OnAwakeAsObservable()
        {
            return awakeSubject;
        }

        protected virtual void Awake()
        {
            Instance = (TController)this;
            Presenter = new TFactory().Create();
            PresenterContainer.Instance.Register(gameObject.scene.name, this);
            OnAwake();
            awakeSubject.OnNext(Instance);
            awakeSubject.OnCompleted();
        }

        protected virtual void Start()
        {
            OnStart();
        }

        protected virtual void OnDestroy()
        {
            PresenterContainer.Instance.Unregister(this);
            if (Instance == this)
            {
                Instance = null;
            }
        }

        protected virtual void OnAwake()
        {
        }

        protected virtual void OnStart()
        {
        }
    }
}
