/*
 * Debug-only label showing the seal count. In debug builds it writes each value from the
 * presenter's seal count stream into its Text component. In other builds it destroys its
 * GameObject.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.Menu
{
	using CAFU.Core.Presentation.View;
	using CAFU.Core.ObjectContainer;
	using CAFU.Core.ObjectContainer.Domain.Entity;
	using UniRx;
	using UnityEngine;
	using UnityEngine.UI;

    public class DebugLabelSealCount : MonoBehaviour, IView
	{
		#region MonoBehaviour
		private void Start()
		{
			if(Debug.isDebugBuild)
			{
				this.Activate();
				return;
			}

			// デバッグビルド以外は破棄する
			Destroy(this.gameObject);
		}
		#endregion

		/// <summary>
		/// Activate this instance.
		/// </summary>
		private void Activate()
		{
			this.GetPresenter().OnChangeSealCount()
				.Subscribe(sealCount => {
					// Needs a Text component on this object.
					this.GetComponent<Text>().text = sealCount.ToString();
				})
				.AddTo(this);
		}

    }
}
