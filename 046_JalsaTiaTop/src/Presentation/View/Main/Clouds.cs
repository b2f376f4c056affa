/*
 * Sets up the cloud pool from this object's size and fills it in advance. It then rents the
 * preloaded clouds so they appear scattered across the area. After that, one extra cloud is rented
 * at each spawn interval plus a random delay of 0 to 1 second.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class Clouds : MonoBehaviour, IView
    {
        [SerializeField] private Cloud prefab;
        
        private Cloud Prefab => prefab;

        public CloudPool CloudPool { get; private set; }
        
        private void Start()
        {
            // Preloading starts true, so clouds rented during PreSpawn get random x positions
            // instead of starting at the right edge.
            CloudPool = new CloudPool()
            {
                Prefab = Prefab,
                Parent = transform,
                ParentSize = GetComponent<RectTransform>().sizeDelta,
                Preloading = true
            };

            // PreloadAsync creates instances over several frames, at most 15 per frame. The
            // ForEachAsync action runs when it emits. PreSpawn must run before Preloading is
            // cleared, so those clouds start scattered. BeginSpawn waits for this sequence to
            // complete.
            CloudPool.PreloadAsync(Application.Constant.CloudPreloadCount, 15)
                .ForEachAsync(_ =>
                    {
                        PreSpawn();
                        CloudPool.Preloading = false;
                    })
                    .Subscribe(_ =>
                    {
                        BeginSpawn();
                    });
        }

        private void PreSpawn()
        {
            // CloudPool.Count is read again on each pass, while every Rent takes a cloud out of
            // the pool.
            for (var i = 0; i < CloudPool.Count; i++)
            {
                CloudPool.Rent();
            }
        }

        private void BeginSpawn()
        {
            // The extra random delay spreads out spawns that would otherwise fall on exact
            // interval ticks. AddTo stops spawning when this object is destroyed.
            Observable.Interval(TimeSpan.FromSeconds(Application.Constant.CloudSpawnInterval))
                .SelectMany(_ => Observable.Timer(TimeSpan.FromSeconds(UnityEngine.Random.Range(0.0f, 1.0f))))
                .Subscribe(_ => { CloudPool.Rent(); })
                .AddTo(this);
        }
    }
}
