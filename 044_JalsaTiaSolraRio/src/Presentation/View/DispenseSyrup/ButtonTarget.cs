/*
 * Touch target for one syrup vessel. A pointer down calls PourSyrup on the presenter only when
 * this object's serialized vessel type equals the presenter's CurrentVesselType. That value is
 * read at each press, so which target responds follows whatever the presenter currently holds.
 */
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.SolraRio.Presentation.View.DispenseSyrup
{
    public class ButtonTarget : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField]
        SyrupVesselType vesselType;

        // Properties

        SyrupVesselType VesselType => vesselType;

        // UIBehaviourMethods

        protected override void Start()
        {
            base.Start();

            // EventActivator( )に参加
            this.RegisterEventActivationHandler( true );

            // 購読開始

            StartObserving( );
        }

        /// <summary>
        /// 購読
        /// </summary>
        void StartObserving()
        {
            this.OnPointerDownAsObservable()
                .Where( _ => VesselType == this.GetPresenter().CurrentVesselType)
                .Subscribe( _ => this.GetPresenter().PourSyrup( ) );
        }

    }
}
