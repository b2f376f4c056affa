/*
 * Runs several named timed streams over one shared model list. LoadModel sets the list. Start(key)
 * gives that key its own ticker, index and elapsed time, and Pause and Resume gate each key on its
 * own. Every flow emits from the same list, each at its own position. Load ends all flows and
 * forgets their subjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using UniRx;
using UnityEngine;

namespace CAFU.Flow.Domain.UseCase
{
    public interface IMultipleModelFlowUseCase : IUseCase
    {
        void Load();

        void LoadModel<TModel>(IDictionary<int, TModel> id2ModelMap);

        IObservable<TModel> GetModelFlowAsObservable<TModel>(string key);

        void Start(string key);

        void Pause(string key);

        void Resume(string key);
    }

    /// <summary>
    /// Flows keyed by name: each started flow sends the loaded models one at a time, in turn,
    /// one every Interval seconds of game time while not paused.
    /// </summary>
    public class MultipleModelFlowUseCase : IMultipleModelFlowUseCase
    {
        public const float Interval = 1f;

        private readonly Dictionary<string, KeyedFlow> flows = new Dictionary<string, KeyedFlow>();

        private List<object> models = new List<object>();

        public void Load()
        {
            // Subscribers to the old subjects hear nothing further, and the next Get for a key
            // makes a fresh subject, so observers must subscribe again after Load.
            foreach (var flow in flows.Values) flow.Ticker?.Dispose();
            flows.Clear();
        }

        /// <summary>
        /// Running tickers read this field each frame, so they switch to the new list at once, each
        /// keeping its own index.
        /// </summary>
        public void LoadModel<TModel>(IDictionary<int, TModel> id2ModelMap) => models = id2ModelMap.Values.Cast<object>().ToList();

        /// <summary>
        /// Models that are not TModel are dropped from this view of the flow rather than failing
        /// the stream.
        /// </summary>
        public IObservable<TModel> GetModelFlowAsObservable<TModel>(string key) => Get(key).Subject.OfType<object, TModel>();

        public void Start(string key)
        {
            var flow = Get(key);
            flow.Ticker?.Dispose();
            flow.Paused = false;
            var index = 0;
            // Starting at Interval emits on the first unpaused frame; after that a model goes out
            // once per second of game time, with long frames catching up in the loop.
            var elapsed = Interval;
            flow.Ticker = Observable.EveryUpdate().Where(_ => !flow.Paused && models.Count > 0).Subscribe(_ =>
            {
                for (elapsed += Time.deltaTime; elapsed >= Interval; elapsed -= Interval)
                {
                    flow.Subject.OnNext(models[index++ % models.Count]);
                }
            });
        }

        public void Pause(string key) => Get(key).Paused = true;

        public void Resume(string key) => Get(key).Paused = false;

        private KeyedFlow Get(string key)
        {
            // Any key gets an entry on first use, including one that is only paused or observed
            // before it is started.
            if (!flows.TryGetValue(key, out var flow)) flows[key] = flow = new KeyedFlow();
            return flow;
        }

        private class KeyedFlow
        {
            public readonly Subject<object> Subject = new Subject<object>();

            public IDisposable Ticker;

            public bool Paused;
        }

        public class Factory : DefaultUseCaseFactory<MultipleModelFlowUseCase>
        {
        }
    }
}
