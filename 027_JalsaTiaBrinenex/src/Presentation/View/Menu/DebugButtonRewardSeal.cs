/*
 * Debug-only menu button. In debug builds, Start subscribes it so that a pointer-down followed by
 * a tap calls the presenter's OnClickDebugButtonRewardSeal. In other builds the GameObject is
 * destroyed.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.Menu
{
	using System;
	using CAFU.Core.Presentation.View;
	using CAFU.Core.ObjectContainer;
	using CAFU.Core.ObjectContainer.Domain.Entity;
	using UniRx;
	using UniRx.Triggers;
	using UnityEngine;
	using UnityEngine.EventSystems;
    using Common.Button.Presentation.View;

    public class DebugButtonRewardSeal : UIBehaviour, IView, IButtonView
	{
		/// <summary>
		/// Start this instance.
		/// </summary>
		protected override void Start()
		{
			// Debug.isDebugBuild is true in the Unity Editor and in development builds.
			if(Debug.isDebugBuild)
			{
				this.Activate();
				return;
			}

			// デバッグビルド以外は破棄する
			Destroy(this.gameObject);
		}


		/// <summary>
		/// Activate this instance.
		/// </summary>
		private void Activate()
		{
			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable().Take(1))
				.Subscribe(_ => {
					this.GetPresenter().OnClickDebugButtonRewardSeal();
				});
		}

    }

}
