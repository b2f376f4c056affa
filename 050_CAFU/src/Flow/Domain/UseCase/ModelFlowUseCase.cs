/*
 * Loads a list entity from the container data store, translates each entry into a model, and
 * replays those models as an endless timed stream. Load fills the model list. Start begins a
 * per-frame ticker that emits on the shared subject. Pause, Resume and Stop gate or end that
 * ticker. A Start before any Load emits nothing until a Load supplies models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using UniRx;
using UnityEngine;

namespace CAFU.Flow.Domain.UseCase
{
    public interface IModelFlowUseCase<TModel> : IUseCase
    {
        IObservable<TModel> ModelFlowAsObservable { get; }

        void Load();

        void Start();

        void Stop();

        void Pause();

        void Resume();
    }

    /// <summary>
    /// Sends the models of the entity list down the flow one at a time, in list order and round again,
    /// one every Interval seconds of game time while started and not paused.
    /// </summary>
    public class ModelFlowUseCase<TModel, TEntity, TEntityList, TTranslator> : IModelFlowUseCase<TModel>
        where TModel : IModel
        where TEntityList : IGenericEntityList<TEntity>
        where TTranslator : IModelTranslator<TEntity, TModel>, new()
    {
        public const float Interval = 0.5f;

        private readonly Subject<TModel> flow = new Subject<TModel>();

        private List<TModel> models = new List<TModel>();

        private IDisposable ticker;

        private bool paused;

        public IObservable<TModel> ModelFlowAsObservable => flow;

        public void Load()
        {
            var list = new GenericRepository<TEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create().GetEntity();
            // A running ticker sees the replaced list on its next frame; its index keeps counting
            // and wraps by the new count.
            models = list.List.Select(new TTranslator().Translate).ToList();
        }

        public void Start()
        {
            // Disposing any earlier ticker first means two Starts never leave two tickers
            // emitting; it also clears a pause.
            Stop();
            var index = 0;
            // Starting at Interval makes the first unpaused frame emit at once, since 0.5 plus any
            // delta passes the check.
            var elapsed = Interval;
            ticker = Observable.EveryUpdate().Where(_ => !paused && models.Count > 0).Subscribe(_ =>
            {
                // Paused frames are filtered out before this body, so paused time is not counted.
                // A long frame catches up: with 0.1 left over and a 1.2 s frame, elapsed reaches
                // 1.3, two models go out and 0.3 carries on.
                for (elapsed += Time.deltaTime; elapsed >= Interval; elapsed -= Interval)
                {
                    flow.OnNext(models[index++ % models.Count]);
                }
            });
        }

        public void Stop()
        {
            ticker?.Dispose();
            ticker = null;
            paused = false;
        }

        public void Pause()
        {
            paused = true;
        }

        public void Resume()
        {
            paused = false;
        }

        public class Factory : DefaultUseCaseFactory<ModelFlowUseCase<TModel, TEntity, TEntityList, TTranslator>>
        {
        }
    }
}
