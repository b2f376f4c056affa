/*
 * Fills the magazine page from the ResultMagazine presenter's magazine entity at Start. The
 * background texture goes on this object's RawImage, and the icon sprite and frame color go on the
 * two assigned Images.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Application.Services;

namespace JalsaTia.Belterel.Presentation.View.ResultMagazine
{
	public class Magazine : UIBehaviour, IView
	{
		[SerializeField]
		private Image iconImage = null;

		[SerializeField]
		private Image frameImage = null;

		public Image IconImage
		{
			get { return this.iconImage; }
		}

		public Image FrameImage
		{
			get { return this.frameImage; }
		}

		protected override void Start()
		{
			base.Start();

			this.Initialize();
		}

		private void Initialize()
		{
			IMagazineEntity entity = this.GetPresenter().GetMagazineEntity();
			this.GetComponent<RawImage>().texture = entity.BackgroundImage;
			this.IconImage.sprite = entity.IconImage;
			// Must follow the sprite assignment, since it resizes the icon to the sprite just set.
			this.IconImage.SetNativeSize();
			this.FrameImage.color = entity.FrameColor;
		}
	}
}
