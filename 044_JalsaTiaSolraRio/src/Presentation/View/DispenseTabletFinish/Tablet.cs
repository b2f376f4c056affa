/*
 * Displays one dispensed tablet on the finish screen. Start fetches the presenter's tablet model
 * at the inspector index, stores it, and sets the Image sprite from it once.
 */
using UnityEngine;
using CAFU.Core.Presentation.View.Extensions;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using JalsaTia.SolraRio.Domain.Model;
using CAFU.Core.Presentation.View;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTabletFinish
{
    public class Tablet : UIBehaviour, IView
    {
        [SerializeField]
        private int index;

        private ITabletModel model;

        private int Index => this.index;

        private ITabletModel Model => this.model;

        protected override void Start()
        {
            base.Start();
            InitializeImage();
        }

        private void InitializeImage()
        {
            this.model = this.GetPresenter().GetTabletModel(Index);
            GetComponent<Image>().sprite = this.Model.TabletImage;
        }
    }
}
