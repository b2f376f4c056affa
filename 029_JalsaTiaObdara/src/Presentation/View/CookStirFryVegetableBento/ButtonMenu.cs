/*
 * Supplies this scene's details to the shared BaseButtonMenu: a signal that fires when the Clear
 * timeline stops, the scene name, and the move to the menu scene. Each hook gets the presenter
 * through the GetPresenter extension in Controller.cs, which reads Controller.Instance, so the
 * scene's Controller must already exist.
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
	using JalsaTia.Obdara.Presentation.View.CommonBento;

	/// <summary>
	/// メニューボタンView
	/// </summary>
	public class ButtonMenu : BaseButtonMenu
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
		/// メニューシーンに遷移します
		/// </summary>
		protected override void TransitionToMenuScene()
		{
			this.GetPresenter().TransitionToMenuScene();
		}
	}
}
