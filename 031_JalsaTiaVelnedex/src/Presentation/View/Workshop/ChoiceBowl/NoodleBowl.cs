/*
 * One bowl of a set type. Between the wait-finish and choice events its first press selects this
 * bowl type. After a bowl is chosen, any drop onto it asks the presenter to pour sauce.
 */
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.ChoiceBowl
{
    /// <summary>
    ///     いくつかの丼を表示
    /// </summary>
    public class NoodleBowl : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField] private NoodleBowlType Type;

        protected override void Start()
        {
            base.Start();

            // SkipUntil, TakeUntil and Take(1) allow at most one selection per bowl, only after
            // the wait ends and only before any bowl is chosen.
            this.OnPointerDownAsObservable()
                .SkipUntil(this.GetPresenter().NoodleBowlWaitFinishAsObservable())
                .TakeUntil(this.GetPresenter().NoodleBowlChoiceAsObservable())
                .Take(1)
                .Subscribe(_ =>
                {
                    // ドラッグ&ドロップに利用
                    this.GetPresenter().SelectNoodleBowl(Type);
                })
                .AddTo(this);

            // Drops are accepted on every bowl once a choice has happened, not only the chosen
            // one; the dragged ladle reaches here because it stops blocking raycasts.
            this.OnDropAsObservable()
                .SkipUntil(this.GetPresenter().NoodleBowlChoiceAsObservable())
                .Subscribe(OnDrop)
                .AddTo(this);
        }

        private void OnDrop(PointerEventData pointerEventData)
        {
            this.GetPresenter().PourSauce();
        }
    }
}
