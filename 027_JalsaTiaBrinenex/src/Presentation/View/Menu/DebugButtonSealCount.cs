/*
 * Debug-only menu button that changes the seal count. In debug builds, every pointer-down calls
 * the presenter's increment or decrement method, chosen by the debugType set in the Inspector. In
 * other builds the GameObject is destroyed.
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
	using UnityEngine.UI;
	using DebugType = JalsaTia.Brinenex.Domain.Enumerates.DebugType;

    public class DebugButtonSealCount : UIBehaviour, IView
	{
        #region Editor

        /// <summary>
        /// Selects the action; any value other than IncrementSealCount or DecrementSealCount makes
        /// presses do nothing.
        /// </summary>
        [SerializeField]
        private DebugType debugType = default;

        private DebugType DebugType { get { return this.debugType; } }

        #endregion

		/// <summary>
		/// Start this instance.
		/// </summary>
		protected override void Start()
		{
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
			// Unlike the tap-based buttons, each pointer-down acts at once, so pressing three
			// times changes the count by three.
			this.OnPointerDownAsObservable()
				.Subscribe(_ => {

					switch (this.DebugType)
					{
						case DebugType.IncrementSealCount:
							this.GetPresenter().IncrementSealCount();
							break;
						case DebugType.DecrementSealCount:
							this.GetPresenter().DecrementSealCount();
							break;
						default:
							break;
					}
				})
				.AddTo(this);
		}

    }

}
