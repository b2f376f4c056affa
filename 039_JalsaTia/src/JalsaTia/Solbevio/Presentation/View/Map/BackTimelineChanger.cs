/*
 * Plays the map's back timeline whenever the presenter reports that the player moves back. Before
 * each play it binds the timeline's "Hold" track to the fall or stomach-ache object, chosen by the
 * back type. It also binds the "Pin" track to the pin object for the current turn.
 */
using UnityEngine;
using System;
using UniRx;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityModule.Playables;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
	public class BackTimelineChanger : MonoBehaviour, IView
	{

		[SerializeField]
		GameObject fallDownGO;
		[SerializeField]
		GameObject stomachAcheGO;
		[SerializeField]
		GameObject pin1GO;
		[SerializeField]
		GameObject pin2GO;
		[SerializeField]
		GameObject pin3GO;

		GameObject FallDownGO {
			get { return fallDownGO; }
		}
		GameObject StomachAcheGO {
			get { return stomachAcheGO; }
		}
		GameObject Pin1GO {
			get { return pin1GO; }
		}
		GameObject Pin2GO {
			get { return pin2GO; }
		}
		GameObject Pin3GO {
			get { return pin3GO; }
		}

		void Start ()
		{
			this.GetPresenter ()
				.PlayerBackAsObservable
				.Subscribe (masuAttributeMoveTo => {
					var playableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.Map.Back);
					var itemName = masuAttributeMoveTo.BackType;
					GameObject pinGO = null;
					// Turns 0, 1 and 2 map to Pin1GO, Pin2GO and Pin3GO; any other turn throws
					// before the timeline is touched.
					if (this.GetPresenter().CurrentTurn == 0) {
						pinGO = Pin1GO;
					} else if (this.GetPresenter().CurrentTurn == 1) {
						pinGO = Pin2GO;
					} else if (this.GetPresenter().CurrentTurn == 2) {
						pinGO = Pin3GO;
					} else {
						throw new ArgumentException("CurrentTurn should be less than 2.");
					}

					// Any back type other than Fall binds the stomach-ache object.
					playableDirector.SetReferenceValueByPlayableAssetName("Hold", itemName == BackType.Fall ? FallDownGO : StomachAcheGO);

					playableDirector.SetReferenceValueByPlayableAssetName("Pin", pinGO);

					// Play comes after both bindings so the timeline starts with the right
					// objects.
					playableDirector.Play();
				})
				.AddTo (this);
		}
	}

}
