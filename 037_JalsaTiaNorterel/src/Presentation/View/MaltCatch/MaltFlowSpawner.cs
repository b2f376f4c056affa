/*
 * Turns each model from the flow presenter into a malt rented from a MaltPool parented to this
 * object. It places the malt at a random spot inside this object's rect, initializes it, and
 * passes it to Dismiss when it reports dismissal.
 */
using CAFU.Flow.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using JalsaTia.Norterel.Utility;
using UniRx;
using UnityEngine;

namespace JalsaTia.Norterel.Presentation.View.MaltCatch
{
    public class MaltFlowSpawner : BaseFlowSpawner<Malt, MaltPool, MaltModel, IModelFlowPresenter<MaltModel>>
    {
        protected override MaltPool CreatePool()
        {
            return new MaltPool(Prefab, transform);
        }

        protected override void Spawn(MaltModel model)
        {
            var instance = Pool.Rent();
            instance.gameObject.transform.SetRandomPositionByRect(GetComponent<RectTransform>().rect);
            instance.Initialize(model);
            // TakeUntilDisable ends this subscription once the instance is disabled, so a
            // rented-again malt does not carry its earlier subscription.
            instance.OnDismissAsObservable
                .TakeUntilDisable(instance)
                .Subscribe(_ => {
                    Dismiss(instance);
                })
                .AddTo(this);
        }
    }
}
