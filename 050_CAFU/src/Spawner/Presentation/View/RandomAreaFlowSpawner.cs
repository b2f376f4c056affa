using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.Flow.Presentation.Presenter;
using CAFU.Spawner.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace CAFU.Spawner.Presentation.View
{
    /// <summary>
    /// Spawns a pooled object from the container whose key is FlowKey for each model of the flow of
    /// that key, at a random point of the AreaSize box centred on the spawner, and initialises it.
    /// </summary>
    public abstract class RandomAreaFlowSpawner<TObject, TModel> : MonoBehaviour, IView where TObject : Component, IInitializablePrefab<TModel>
    {
        public Vector2 AreaSize;

        public virtual string FlowKey => name;

        private void Start()
        {
            var pool = FindObjectsOfType<DefaultObjectPoolContainer>().First(it => it.ObjectPoolKey == FlowKey);
            this.GetPresenter<IMultipleModelFlowPresenter>().MultipleModelFlowUseCase.GetModelFlowAsObservable<TModel>(FlowKey)
                .Subscribe(model =>
                {
                    var spawned = this.GetPresenter<IMultipleSpawnerPresenter>().SpawnObjectPoolUseCase.Spawn(pool);
                    spawned.transform.position = transform.position + new Vector3((Random.value - 0.5f) * AreaSize.x, (Random.value - 0.5f) * AreaSize.y);
                    spawned.GetComponentInChildren<TObject>().Initialize(model);
                })
                .AddTo(this);
        }
    }
}
