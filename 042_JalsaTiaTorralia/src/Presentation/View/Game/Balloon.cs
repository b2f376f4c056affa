/*
 * One balloon slot, chosen by a serialized index, that rebuilds its child item for each quiz. Each
 * time the presenter's current quiz changes, the old item is destroyed and a new one is created
 * from the presenter's prefab and item model for this index.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Torralia.Presentation.View.Game
{
    public class Balloon : UIBehaviour, IView
    {
        /// <summary>
        /// Set in the inspector. It picks which balloon item model the presenter returns for this
        /// slot.
        /// </summary>
        [SerializeField] private int index;
        private int Index => index;
        /// <summary>
        /// The child view currently shown. It becomes null once cleared.
        /// </summary>
        private BalloonItem BalloonItem;

        private IQuizModel _quizModel;
        /// <summary>
        /// Assigning this does more than store the value: the setter calls UpdateQuizModel, which
        /// rebuilds the child item.
        /// </summary>
        private IQuizModel quizModel
        {
            get => _quizModel;
            set => UpdateQuizModel(value);
        }

        private void ClearBalloonItem()
        {
            // Unity's bool check on objects is false for null and for destroyed objects, so both
            // cases return early.
            if (!BalloonItem) return;   // 既に破棄されている場合は何もしない
            
            Destroy(BalloonItem.gameObject);
            BalloonItem = null;
        }
        
        private void UpdateQuizModel(IQuizModel quizModel)
        {
            ClearBalloonItem();
            
            // Only the quiz is stored here; the item's data below comes from the presenter by
            // index, not from this quiz.
            _quizModel = quizModel;

            var data = this.GetPresenter().GetBalloonItemModel(Index);
            var itemPrefab = this.GetPresenter().GetBalloonItemPrefab();

            // Adds the prefab as a child of this transform and binds the model to it.
            BalloonItem = CAFU.Core.Presentation.View.ViewExtension.AddChildView<BalloonItem, IBalloonItemModel>(
                transform,
                itemPrefab,
                data);
        }

        protected override void Start()
        {
            base.Start();
            StartObservingCurrentQuizChange();
        }

        private void StartObservingCurrentQuizChange()
        {
            this.GetPresenter().CurrentQuizChangeAsObservable().Subscribe(
                next =>
                {
                    // Goes through the property setter, so every emission replaces the balloon
                    // item.
                    quizModel = next;
                }).AddTo(this);
        }
    }
}
