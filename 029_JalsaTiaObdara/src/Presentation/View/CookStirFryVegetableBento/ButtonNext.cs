/*
 * Works like ButtonMenu for the shared BaseButtonNext, with the same Clear-timeline stop signal
 * and scene name. Its transition goes to the stack scene instead of a menu. The presenter again
 * comes from Controller.Instance through the GetPresenter extension.
 */
namespace JalsaTia.Obdara.Presentation.View.CookStirFryVegetableBento
{
	using System;
	using UniRx;
	using UniRx.Triggers;
	using CAFU.Core.Presentation.View;
	using CAFU.Timeline.Presentation.Presenter;
	using JalsaTia.Obdara.Application.Enumerate;
	using JalsaTia.Obdara.Data.Entity;
	using JalsaTia.Obdara.Presentation.Presenter;
	using JalsaTia.Obdara.Presentation.View.CommonBento;

	/// <summary>
	/// 次へボタンView
	/// </summary>
	public class ButtonNext : BaseButtonNext
	{
		/// <summary>
		/// クリアタイムラインをトラッキングしているObservableを返します
		/// </summary>
		protected override IObservable<Unit> OnEndClearTimelineAsObservable()
		{
			return this.GetPresenter()
			           .GetPlayableDirector(TimelineName.CookStirFryVegetableBento.Clear)
			           .OnBehaviourStopAsObservable()
			           .AsUnitObservable();
		}

		/// <summary>
		/// シーン名を返します
		/// </summary>
		protected override SceneName GetSceneName()
		{
			return SceneName.CookStirFryVegetableBento;
		}

		/// <summary>
		/// スタックシーンに遷移します
		/// </summary>
		protected override void TransitionToNextScene()
		{
			// In this scene, the next step is the stack scene, reached through
			// TransitionToStackScene.
			this.GetPresenter().TransitionToStackScene();
		}
	}
}
