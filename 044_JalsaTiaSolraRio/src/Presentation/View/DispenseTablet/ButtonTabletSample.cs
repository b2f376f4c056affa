/*
 * Shows one prescribed sample tablet. In Start it asks the presenter for the prescribed tablet
 * model at the inspector-set index and puts that model's image on its Image component.
 */
using UnityEngine;
using CAFU.Core.Presentation.View.Extensions;
using UnityEngine.UI;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTablet
{
    public class ButtonTabletSample : ButtonTablet
    {
        [SerializeField]
        private int index;

        private ITabletModel model;

        private int Index => this.index;

        private ITabletModel Model => this.model;

        protected override TabletDisplayContext TabletDisplayContext => TabletDisplayContext.Sample;

        protected override void Start()
        {
            base.Start();
            InitializeImage();
        }

        private void InitializeImage()
        {
            // The model is fetched once and kept in the field, and the sprite is not updated
            // afterwards.
            this.model = this.GetPresenter().GetPrescribedTabletModel(Index);
            GetComponent<Image>().sprite = this.Model.TabletImage;
        }
    }
}
