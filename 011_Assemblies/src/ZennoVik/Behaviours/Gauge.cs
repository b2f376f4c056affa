/*
 * Drives a filled UI sprite from a progress value held in a reactive property. Start waits for the
 * sprite, switches it to filled mode and copies every progress change into fillAmount. Progress
 * can be pushed by hand in fractions of the whole, or by a timer that adds 1% per tick until the
 * value reaches 1. Pause disposes the timer and keeps the value. Resume starts a new timer from
 * the last given span, and Stop disposes the timer and resets the value to 0.
 */
using System;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Image = ZennoVik.Assemblies.Core.Image;
using Unit = UniRx.Unit;

namespace ZennoVik.Behaviours
{
	public class Gauge : Base
	{
		private Image _image;
		private readonly ReactiveProperty<float> _rpProgress = new ReactiveProperty<float>(0);
		private IDisposable _progressSequence;
		private TimeSpan _lastSpecifiedTimeSpan = new TimeSpan();
		
		#region Methods

		
		/// <summary>
		/// Add Gauge component to specified assembly.
		/// </summary>
		/// <param name="assembly">Specified assembly</param>
		/// <returns>Added Gauge component.</returns>
		public static Gauge AddComponentTo( Image assembly)
		{
			// Only sprite assemblies are accepted, and the same object becomes both the assembly
			// and the image whose sprite is filled.
			if (!(assembly is IAssemblySprite))
			{
				throw new ZennoVikException("`assembly` does not implements IAssemblySprite.");
			}
			var gauge = assembly.gameObject.AddComponentOnce<Gauge>();
			gauge.assembly = assembly;
			gauge.image = assembly;
			return gauge;
		}
		#endregion


		#region Unity methods
		
		override public IEnumerator Start()
		{
			// Waits a frame at a time because the image and its uiSprite may be assigned after the
			// component starts. The fill type is set first so that the fillAmount writes become
			// visible.
			while (null == image || null == image.uiSprite) 
			{
				yield return null;
			}
			image.uiSprite.type = UnityEngine.UI.Image.Type.Filled;
			this._rpProgress.Subscribe(x => { image.uiSprite.fillAmount = x; });
			yield return StartCoroutine( base.Start() );
        }
		#endregion

		#region Public Properties
		public Image image
		{
			get
			{
				return this._image;
			}
			set
			{
				if (this._image != value)
				{
					this._image = value;
				}
			}
		}
		#endregion

		#region Public Methods
		
		/// <summary>
		/// Apply setting.
		/// </summary>
		public IObservable<UnityEngine.UI.Image> ApplyFillSettingAsObservable()
		{
			return OnReadyAsObservable().Select( _ => image.uiSprite ).AsObservable();
		}

		

		public IObservable<Unit> OnCompleteAsObservable()
		{
			// Emits each time progress changes to a value of 1 or more. The timer in
			// Progress(TimeSpan) uses it with TakeUntil to stop itself.
			return this._rpProgress.Where(x => 1 <= x ).Select(_ => Unit.Default ).AsObservable();
		}

		public void Progress()
		{
			this.Progress(0.01f);
		}

		public void Progress(float amount)
		{
			this._rpProgress.Value += amount;
		}

		public void Progress(TimeSpan timeSpan)
		{
			this._lastSpecifiedTimeSpan = timeSpan;
			// Each tick adds 0.01, so 100 ticks fill the gauge. For example, a 5 s span gives 50
			// ms ticks.
			this._progressSequence = Observable.Interval(TimeSpan.FromMilliseconds(timeSpan.TotalMilliseconds / 100)).TakeUntil( this.OnCompleteAsObservable() ).Subscribe( _ => this.Progress() );
		}
		
		public void Resume()
		{
			if(default(TimeSpan) == this._lastSpecifiedTimeSpan)
			{
				return;
			}
			// The remaining fraction keeps the original pace of 1% per tick. For example, 10 s at 0.4
			// progress gives 100 ms ticks, so the remaining 60% takes 6 s and the gauge keeps to the
			// original span.
			this._progressSequence = Observable.Interval(TimeSpan.FromMilliseconds(this._lastSpecifiedTimeSpan.TotalMilliseconds / 100)).TakeUntil( this.OnCompleteAsObservable() ).Subscribe( _ => this.Progress() );
		}

		public void Pause()
		{
			if(null != this._progressSequence)
			{
				this._progressSequence.Dispose();
			}
		}

		public void Stop()
		{
			if(null != this._progressSequence)
			{
				this._progressSequence.Dispose();
			}
			this._rpProgress.Value = 0;
		}
		#endregion
	}
}
