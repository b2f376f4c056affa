/*
 * Holds dropped soybeans at one screening position and dismisses them when the presenter signals
 * that this position's tray is hidden. Place reparents an object under the tray, and Clear finds
 * those objects again through IDismissable.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;

namespace JalsaTia.Norterel.Presentation.View.SoybeanScreening
{
    public class Tray : UIBehaviour, IView
    {
        #region Fields

        [SerializeField] private SoybeanScreeningPosition screeningPosition;
        public SoybeanScreeningPosition ScreeningPosition => screeningPosition;

        #endregion

        #region Unity Event Methods

        protected override void Start()
        {
            this.GetPresenter().OnHideTrayAsObsevable(screeningPosition)
                .Subscribe(_ =>
                {
                    Clear();
                })
                .AddTo(this);
        }

        #endregion

        #region Methods

        public void Place<TValue>(TValue obj) where TValue : Component, IDismissable
        {
            // SetParent keeps the world position here, so the object stays where it was dropped.
            obj.transform.SetParent(transform);
        }

        private void Clear()
        {
            // Also matches IDismissable on the tray itself and skips inactive children. Each match
            // gets a silent Dismiss.
            var dismissableObjects = this.GetComponentsInChildren<IDismissable>();
            foreach(var dismissable in dismissableObjects)
            {
                dismissable.Dismiss(false);
            }
        }
        #endregion
    }
}
