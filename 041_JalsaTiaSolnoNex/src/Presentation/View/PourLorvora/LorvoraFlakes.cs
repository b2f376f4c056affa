/*
 * On each person change, copies the current model's flake color into the particle start color and
 * sets every renderer material's texture and tint from that model.
 */
using System.Linq;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
	/// <summary>
	/// シスコーンのフレーク
	/// </summary>
	public class LorvoraFlakes : MonoBehaviour, IView
	{
		void Start()
		{
			this.GetPresenter().OnChangePersonAsObservable().Subscribe(_ => {
				var lorvoraModel = this.GetPresenter().GetCurrentLorvoraModel();
				var main = this.GetComponent<ParticleSystem>().main;
				main.startColor = lorvoraModel.FlakeColor;

				this.GetComponent<ParticleSystemRenderer>().materials.ToList().ForEach(x =>
				{
					x.mainTexture = lorvoraModel.FlakeParticleImage;
					x.color = lorvoraModel.FlakeColor;
				});
			});
		}
	}
}
