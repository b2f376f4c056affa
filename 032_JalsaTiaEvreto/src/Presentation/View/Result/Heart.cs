/*
 * At Start, copies the heart's world position into its injected model, which must already be set.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

#pragma warning disable 0414

namespace JalsaTia.Evreto.Presentation.View.Result
{
    public partial class Heart : UIBehaviour, IButtonView, IInjectableView<IHeartModel>
    {
        protected override void Start()
        {
            heartModel.position = transform.position;
        }
    }
}
