/*
 * Lets a presenter drive music through its music use case. Each extension forwards one call to
 * that use case unchanged.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;

namespace CAFU.Music.Presentation.Presenter
{
    public interface IMusicPresenter<TEnum> : IPresenter
    {
        IMusicUseCase<TEnum> MusicUseCase { get; }
    }

    public static class MusicPresenterExtension
    {
        /// <summary>
        /// With MusicUseCase, a key that is already playing is left alone, and queue fades the new
        /// track in from silence.
        /// </summary>
        public static void PlayMusic<TEnum>(this IMusicPresenter<TEnum> presenter, TEnum name, bool isLoop = false, bool queue = false)
        {
            presenter.MusicUseCase.Play(name, isLoop, queue);
        }

        public static void StopMusic<TEnum>(this IMusicPresenter<TEnum> presenter) => presenter.MusicUseCase.Stop();

        /// <summary>
        /// With MusicUseCase, the pitch stays on the shared player for later tracks.
        /// </summary>
        public static void SetPitch<TEnum>(this IMusicPresenter<TEnum> presenter, float pitch) => presenter.MusicUseCase.SetPitch(pitch);

        public static void SetVolume<TEnum>(this IMusicPresenter<TEnum> presenter, float volume) => presenter.MusicUseCase.SetVolume(volume);

        /// <summary>
        /// With MusicUseCase, ResumeMusic carries on from where this paused.
        /// </summary>
        public static void PauseMusic<TEnum>(this IMusicPresenter<TEnum> presenter) => presenter.MusicUseCase.Pause();

        public static void ResumeMusic<TEnum>(this IMusicPresenter<TEnum> presenter) => presenter.MusicUseCase.Resume();
    }
}
