/*
 * Presenter for the review scene. It passes through the selected pack, the selected word and
 * sample voices from the use cases, and OnClickButtonNext moves on to the GameScore scene.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Enumerates;
using static JalsaTia.Brinenex.Domain.Enumerates.TimelineName;
using JalsaTia.Brinenex.Domain.UseCase;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
    public class GameReviewPresenter
        :       IMusicPresenter<MusicName>
    {
        private SampleVoiceUseCase SampleVoiceUseCase { get; set; }

        private IWordUseCase WordUseCase { get; set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set;}

        public PackType GetSelectedPackType()
        {
            return this.WordUseCase.GetSelectedPackType();
        }

        public Domain.Model.IWordModel SelectedWord()
        {
            return this.WordUseCase.GetSelectedWordModel();
        }

        public Data.Entity.SampleVoice GetSampleVoice(Domain.Enumerates.WordType wordType)
        {
            return this.SampleVoiceUseCase.GetSampleVoice(wordType);
        }

        public void OnClickButtonNext()
        {
            // Review always leads to the score scene. There is no other exit from this presenter.
            this.TransitionUseCase.Transition(SceneName.GameScore.GetFullQualifiedSceneName());
        }
        public class Factory : DefaultPresenterFactory<GameReviewPresenter>
        {

            /// <summary>
            /// Only the four use cases this presenter reads are created here.
            /// </summary>
            protected override void Initialize(GameReviewPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.WordUseCase = new WordUseCase.Factory().Create();
                instance.SampleVoiceUseCase = new SampleVoiceUseCase.Factory().Create();
            }
        }
    }
}
