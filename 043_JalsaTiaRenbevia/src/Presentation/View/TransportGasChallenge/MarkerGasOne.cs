/*
 * Shows the gas marker as soon as it starts and sets it to idle when the presenter signals the
 * start of the finish.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
    public class MarkerGasOne : MonoBehaviour, IView, IMarkerGasOneView
    {
		private void Start()
		{
			this.Show();

			this.GetPresenter().OnBeginFinishAsObservable().Subscribe( _ => this.Idle() ).AddTo( this );
		}
    }
}
