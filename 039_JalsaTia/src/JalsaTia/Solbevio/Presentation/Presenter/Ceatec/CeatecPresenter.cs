/*
 * A presenter whose single action sends the app to the Title scene. Its nested Factory creates the
 * instance and then injects a TransitionUseCase, so TransitToTitle depends on the presenter having
 * been built through that Factory.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.StoreModel.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using UnityEngine;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.UseCase;

namespace JalsaTia.Solbevio.Presentation.Presenter.Ceatec
{
	public class CeatecPresenter : IPresenter
	{
		public class Factory : CAFU.Core.Presentation.Presenter.DefaultPresenterFactory<CeatecPresenter>
		{
			protected override void Initialize(CeatecPresenter instance)
			{
				// Base initialization runs before the transition use case is assigned.
				base.Initialize(instance);

				// 遷移ユースケースを生成する
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
			}
		}

		public TransitionUseCase TransitionUseCase { get; private set; }

		public void TransitToTitle()
		{
			// The Title scene is passed by the fully qualified name that ToFullQualifiedName
			// produces.
			TransitionUseCase.Transition(SceneName.Title.ToFullQualifiedName());
		}
	}
}
