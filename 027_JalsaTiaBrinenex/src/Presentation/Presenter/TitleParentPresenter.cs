/*
 * Backs the parents' area on the title: it shows and hides a dialog through a dialog state use
 * case, exposes that state as a stream, and closes itself by unloading its own scene through
 * routing. The parents' button opens a fixed external page, behind a parental gate on iPhone and
 * directly on other platforms. The Factory sets both use cases before use.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.Extension;
using CAFU.Routing.Domain.UseCase;
using System;
using UnityEngine;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
	/// <summary>
	/// TitleParent シーン管理の Presenter
	/// </summary>
	public class TitleParentPresenter
		: IPresenter
		, IParentalGateControllablePresenter
	{
		private DialogStateUseCase DialogStateUseCase { get; set; }

		public IRoutingUseCase RoutingUseCase { get; set; }


		public void ShowDialogState()
		{
			// Show and hide only forward to the use case, and views learn of the result through
			// OnChangeDialogStateAsObservable.
			this.DialogStateUseCase.ShowDialogState();
		}

		public void HideDialogState()
		{
			this.DialogStateUseCase.HideDialogState();
		}

		public void OnClickButtonBack()
		{
			// Unloading this scene returns to whatever scene it was loaded over, without a full
			// transition.
			this.RoutingUseCase.UnloadScene(SceneName.Title_Parent.GetFullQualifiedSceneName());
		}

		public IObservable<bool> OnChangeDialogStateAsObservable()
		{
			return this.DialogStateUseCase.OnChangeDialogStateAsObservable();
		}

		public void OnClickButtonParents()
		{
			// 保護者画面への遷移ボタンを押すと、iOS では保護者ゲートが表示される。
			// 保護者のみが知っている方法で正しい回答を入力すると外部リンクを開く。

			if ( Application.platform == RuntimePlatform.IPhonePlayer ) 
			{
				// The page only opens after the gate succeeds, and the second argument is a no-op
				// callback; the two strings are passed to the gate unchanged.
				this.OpenParentalGate(OpenExternalLinkURL, () => { }, "brinenex", "title_parent");
			} 
			else
			{
				// Other platforms skip the gate and open the page straight away.
				OpenExternalLinkURL();
			}
		}

		private void OpenExternalLinkURL()
		{
			// The address is fixed in code, so changing the destination means editing this line.
			Application.OpenURL("http://www.english-school.example/support/");
		}

		/// <summary>
		/// プレゼンタのファクトリー
		/// </summary>
		public class Factory : DefaultPresenterFactory<TitleParentPresenter>
		{
			protected override void Initialize(TitleParentPresenter instance)
			{
				base.Initialize(instance);

				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.DialogStateUseCase = new DialogStateUseCase.Factory().Create();
			}
		}
	}
}
