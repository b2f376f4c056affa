/*
 * A UI button that shows and toggles play state. It writes the resume/pause presenter's playing
 * stream into its Text, showing || while playing and ▶ while paused. After a pointer-down, the
 * first event from TapAsObservable makes the presenter resume or pause. Both subscriptions are
 * tied to this component's lifetime through AddTo.
 */
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.ResumePause.Presentation.Presenter;
using UnityEngine.UI;

namespace JalsaTia.Common.ButtonResumePause.Presentation.View
{
	[RequireComponent(typeof(Image))]
	public class ButtonResumeOrPauseText : UIBehaviour, IButtonView
	{
		public Text Text;

		protected override void Start()
		{
			this.RegisterEventActivationHandler(true);

			this.GetPresenter<IResumePausePresenter>()
				.IsPlayingAsObservable
				.Subscribe(ChangeText)
				.AddTo(this);
			//押されたら一時停止//再生する
			this.OnPointerDownAsObservable()
				.SelectMany(_ => this.TapAsObservable(true, false).First())
				.Subscribe(_ => ResumeOrPause())
				.AddTo(this);
		}

		private void ResumeOrPause() =>this.GetPresenter<IResumePausePresenter>().ResumeOrPause();
		
		private void ChangeText(bool isPlaying) => Text.text = isPlaying ? "||" : "▶";
	}
}
