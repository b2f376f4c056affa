/*
 * Wraps a play-mode model and reads or sets whether the current mode is Normal or Practice. The
 * factory supplies the model, so the setters and checks only work on an instance created through
 * it.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public class PlayModeUseCase : IPlayModeUseCase
    {
        public PlayModeUseCase()
        {
        }

        private IPlayModeModel PlayModeModel { get; set; }

        public bool IsNormalMode() => PlayModeModel.PlayMode == PlayMode.Normal;
        public bool IsPracticeMode() => PlayModeModel.PlayMode == PlayMode.Practice;

        public void SetNormalMode()
        {
            PlayModeModel.PlayMode = PlayMode.Normal;
        }

        public void SetPracticeMode()
        {
            PlayModeModel.PlayMode = PlayMode.Practice;
        }

        public class Factory : DefaultUseCaseFactory<PlayModeUseCase>
        {
            protected override void Initialize(PlayModeUseCase instance)
            {
                base.Initialize(instance);
                // Until this assignment the model is null and every method throws
                // NullReferenceException.
                instance.PlayModeModel = new PlayModeModel.Factory().Create();
            }
        }
    }
}
