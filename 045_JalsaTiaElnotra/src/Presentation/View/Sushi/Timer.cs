/*
 * Sets the gauge's y scale to each timer scale value the presenter emits, leaving x and z scale
 * unchanged; the gauge's pivot decides which end shrinks.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class Timer : MonoBehaviour, IView
	{
		[SerializeField]
		private GameObject gaugeGameObject = default;
		private GameObject GaugeGameObject => this.gaugeGameObject;

		private void Start()
		{
			this.GetPresenter().OnChangedTimerScaleAsObservable()
				.Subscribe(timerScale =>	
				{
					this.GaugeGameObject.transform.localScale = new Vector3(this.GaugeGameObject.transform.localScale.x, timerScale, this.GaugeGameObject.transform.localScale.z);
				})
				.AddTo(this)
				;
		}
	}
}
