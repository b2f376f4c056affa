/*
 * Lets a presenter switch between paused and playing, based on the state it reports.
 */
using System;
using CAFU.Core.Presentation.Presenter;

namespace CAFU.ResumePause.Presentation.Presenter
{
    public interface IResumePausePresenter : IPresenter
    {
        bool IsPlaying { get; }

        IObservable<bool> IsPlayingAsObservable { get; }

        void Pause();

        void Resume();
    }

    public static class IResumePausePresenterExtension
    {
        /// <summary>Pauses what is playing, resumes what is not.</summary>
        public static void ResumeOrPause(this IResumePausePresenter presenter)
        {
            // The branch is chosen from IsPlaying at the moment of the call, so two quick calls
            // pause and then resume.
            if (presenter.IsPlaying)
            {
                presenter.Pause();
            }
            else
            {
                presenter.Resume();
            }
        }
    }
}
