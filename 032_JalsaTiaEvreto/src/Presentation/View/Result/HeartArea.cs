/*
 * After the presenter's hide finishes, adds one heart prefab as a child of this object for each
 * model in the presenter's heart list, passing that model to it.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.Result
{
    public class HeartArea : UIBehaviour, IButtonView
    {
        [SerializeField]
        private GameObject heartPrefab;
        private GameObject HeartPrefab => heartPrefab;

        protected override void Start()
        {
            this.GetPresenter().OnFinishHide()
                .Subscribe(_ => AddHearts());
        }

        private void AddHearts()
        {
            foreach (var model in this.GetPresenter().GetHeartModelList())
            {
                // Each model gets its own instance; an empty list adds no hearts.
                transform.AddChildView(HeartPrefab, model);
            }
        }
    }
}
