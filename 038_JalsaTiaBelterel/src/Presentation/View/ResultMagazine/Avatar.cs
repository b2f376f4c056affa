/*
 * At Start, shows the ResultMagazine presenter's avatar render texture on the RawImage, which must
 * sit on the same GameObject.
 */
using CAFU.Core.Presentation.View;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Belterel.Presentation.View.ResultMagazine
{
	public class Avatar : UIBehaviour, IView
	{
		protected override void Start()
		{
			base.Start();

			this.Initialize();
		}

		private void Initialize()
		{
			this.GetComponent<RawImage>().texture = this.GetPresenter().GetAvatarRenderTexture();
		}
	}
}
