/*
 * Binds each student to the balloon whose StudentIndex matches its Index, then forwards pointer
 * downs on the student to the presenter as an answer for that balloon. The pointer handler is
 * registered only after a model is assigned, so balloonModel is always set when the filters read
 * it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Brinenex.Presentation.View.GameClassroom
{
    /// <summary>
    /// GameClassroom 生徒
    /// </summary>
    public class Student : UIBehaviour, IButtonView
    {
        Domain.Model.IBalloonModel balloonModel;
        Domain.Enumerates.BalloonState balloonState;
        /// <summary>
        /// Set in the Inspector; it must match the StudentIndex of the balloon this student answers
        /// for.
        /// </summary>
        public int Index;
        
        protected override void Start()
        {
            this.GetPresenter()
                .OnStartAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter()
                        .InitializeBalloonAsObservable()
                        .Where(y => y.StudentIndex() == Index)
                        .Subscribe(y =>
                        {
                            balloonModel = y;
                            RegisterOnPointerDown();
                        })
                        .AddTo(this);
                })
                .AddTo(this);
        }

        void RegisterOnPointerDown()
        {
            // Presses are dropped while the game is paused, and also unless the balloon's state is
            // currently Visible.
            this.OnPointerDownAsObservable()
                .Where(_ => !this.GetPresenter().GetPauseGameState())
                .Where(_ => balloonModel.State.Value == Domain.Enumerates.BalloonState.Visible)
                .Subscribe(_ => this.GetPresenter().Answer(balloonModel))
                .AddTo(this);
        }
    }
}
