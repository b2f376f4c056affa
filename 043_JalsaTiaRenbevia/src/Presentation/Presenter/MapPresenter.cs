/*
 * Presenter for the map scene. It moves forward to the drill scene or back to the title, and it
 * exposes music and analytics settings.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public class MapPresenter :
        IMusicPresenter<MusicName>,
        IAnalyticsPresenter,
        IButtonBackPresenter
    {
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        private ITransitionUseCase TransitionUseCase { get; set; }

        public string AnalyticsSceneName
        {
            get { return "map"; }
        }

        /// <summary>
        /// Starts as true, and its public setter lets callers change it.
        /// </summary>
        public bool ButtonBackEnabled { get; set; } = true;

        /// <summary>
        /// The next step leads to MiningGas_Drill, while the back button leads to Title.
        /// </summary>
        public void TransitionToNextScene()
        {
            TransitionUseCase.Transition(SceneName.MiningGas_Drill.GetFullQualifiedSceneName());
        }

        public void OnTapButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public class Factory : DefaultPresenterFactory<MapPresenter>
        {
            protected override void Initialize(MapPresenter instance)
            {
                base.Initialize(instance);

                // ユースケース生成
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();
            }
        }
    }
}
