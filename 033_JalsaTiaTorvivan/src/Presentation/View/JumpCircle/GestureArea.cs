/*
 * Turns touch gestures into the character's next jump. The Image ignores raycasts until the game
 * state changes to play, so no input is caught before then. After that, a tap sets Skip, a swipe
 * up sets Up and a swipe down sets Down. Each gesture fetches the presenter and only goes through
 * while the presenter reports playing and allows a next jump type.
 */
using UnityEngine;
using UniRx;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using JalsaTia.Torvivan.Domain.Component;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    [RequireComponent(typeof(Gesture), typeof(Image))]
    public class GestureArea : MonoBehaviour, IView
    {
        void Start()
        {
            // Raycasts start off here, and nothing in this class turns them off again once play
            // has begun.
            GetComponent<Image>().raycastTarget = false;
            this.GetPresenter()
                .OnChangeGameStatePlayObservable()
                .Subscribe(_ => GetComponent<Image>().raycastTarget = true)
                .AddTo(this);

            // Both filters are checked when the gesture arrives. Gestures made before a jump
            // reopens the choice are dropped, and so are gestures made outside play.
            GetComponent<Gesture>().OnTouchAsObservable
                                   .Select(_ => this.GetPresenter())
                                   .Where(presenter => presenter.IsPlayeing())
                                   .Where(presenter => presenter.CanSetNextJumpType())
                                   .Subscribe((presenter) =>
                                   {
                                    presenter.SetNextJump(JumpType.Skip);
                
                                   }).AddTo(this);

            GetComponent<Gesture>().OnSwipeUpAsObservable
                                   .Select(_ => this.GetPresenter())
                                   .Where(presenter => presenter.IsPlayeing())
                                   .Where(presenter => presenter.CanSetNextJumpType())
                                   .Subscribe((presenter) =>
                                   {
                                    presenter.SetNextJump(JumpType.Up);
                                   }).AddTo(this);

            GetComponent<Gesture>().OnSwipeDownAsObservable
                                   .Select(_ => this.GetPresenter())
                                   .Where(presenter => presenter.IsPlayeing())
                                   .Where(presenter => presenter.CanSetNextJumpType())
                                   .Subscribe((presenter) =>
                                   {
                                    presenter.SetNextJump(JumpType.Down);
                                   }).AddTo(this);
        }
    }
}
