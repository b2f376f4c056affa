/*
 * Shows a tablet inside a tray once that slot is filled. Start hides the object, sets its sprite
 * from the presenter's tray tablet model at the index, and then waits for the fill signal for this
 * tray and index pair to show it again.
 */
using UnityModule;
using UnityEngine;
using CAFU.Core.Presentation.View.Extensions;
using UnityEngine.UI;
using UniRx;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTablet
{
    public class ButtonTabletTray : ButtonTablet
    {
        [SerializeField]
        private int trayIndex;

        [SerializeField]
        private int index;

        private ITabletModel model;

        private int TrayIndex => this.trayIndex;
        private int Index => this.index;

        private ITabletModel Model => this.model;

        protected override TabletDisplayContext TabletDisplayContext => TabletDisplayContext.Tray;

        protected override void Start()
        {
            base.Start();
            // Deactivating the object does not stop the rest of Start, so the sprite and the
            // subscription are still set up while it is hidden.
            base.gameObject.SetActive(false);
            InitializeImage();
            StartObservingOnTrayDrugFilled();
        }

        private void InitializeImage()
        {
            // Only index selects the model; trayIndex serves only to choose which fill signal to
            // listen to.
            this.model = this.GetPresenter().GetTrayTabletModel(Index);
            GetComponent<Image>().sprite = this.Model.TabletImage;
        }

        private void StartObservingOnTrayDrugFilled()
        {
            this.GetPresenter().OnTrayDrugFilledObservable(trayIndex, index)
            .Subscribe(_ =>
            {
                base.gameObject.SetActive(true);
            });
        }
    }
}
