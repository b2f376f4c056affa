/*
 * Lets a spawned object be tapped once while the blood vessel game is playing. A tap only fires
 * the animator trigger. Kill removes Container from the spawner and adds one point, and is public
 * so something else can call it.
 */
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

using CAFU.Point.Presentation.Presenter;
using JalsaTia.Soltadex.Application.Enumerates;
using CAFU.Spawner.Presentation.Presenter;
using CAFU.Spawner.Utility;

namespace JalsaTia.Soltadex.Presentation.View.BloodVessel
{
	public class KillOnTap : UIBehaviour, IButtonView, IView
	{
		public SpawnObject Container;
		public string KilledClipName = "Crush";
		
		protected override void OnEnable()
		{
			base.OnEnable();

			// The subscription is remade on every enable, and TakeUntilDisable ends it on disable,
			// so each enable allows one kill animation. Taps while not playing are filtered out
			// before Take(1), so they do not use it up.
			this.OnPointerDownAsObservable()
				.Where(_ => this.GetPresenter<BloodVesselPresenter>().IsPlaying)
				.TakeUntilDisable(this)
				.Take(1)
				.TakeWhile(_ => enabled)
				.Subscribe(_ =>
				{
					GetComponent<Animator>().SetTrigger(KilledClipName);
				})
				.AddTo(this);
		}

		public void Kill()
		{
			this.GetPresenter<IMultipleSpawnerPresenter>().KillObject(Container);
			this.GetPresenter<IPointPresenter>().AddPoint(1);
		}
	}
}
