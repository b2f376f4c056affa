/*
 * Spawns one gas cloud: the model is chosen at Start, and after a random delay the prefab is added
 * as a child view carrying it.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.MiningGas
{
    public class Rift : MonoBehaviour, IView
    {
        [SerializeField] [Range(2, 7)] private float timeSpawnGas;
        [SerializeField] private GameObject gasCloudPrefab;
        private float TimeSpawnGas => timeSpawnGas;
        private GameObject GasCloudPrefab => gasCloudPrefab;
        
        private void Start()
        {
            var gasCloud = this.GetPresenter().GetRandomGasCloud();
            // Float overload of Random.Range: with timeSpawnGas at 5 the delay lies between 2 and
            // 5 seconds.
            Observable.Timer(TimeSpan.FromSeconds(UnityEngine.Random.Range(2, TimeSpawnGas)))
                .Subscribe(_ =>
                {
                    transform.AddChildView(GasCloudPrefab, gasCloud);
                });
        }
    }
}
