/*
 * Drives one selectable quiz balloon. At Start it picks a random colour sprite and builds its
 * content child from the prefab and model that the presenter chooses for the injected item model.
 * It then plays Animator triggers as the player taps and as answers arrive. Preselected and
 * Selected are the shared state. Taps toggle Selected and report it to the presenter, unless the
 * balloon was preselected when the quiz was first shown, which locks it selected. Inject must run
 * before Start.
 */
namespace JalsaTia.Torralia.Presentation.View.Game
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Torralia.Domain.Model;
    using JalsaTia.Torralia.Presentation.Presenter;
    using System;
    using System.Linq;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using UnityModule;

    [RequireComponent(typeof(Animator))]
    public class BalloonItem : UIBehaviour, IInjectableView<IBalloonItemModel>
    {
        [SerializeField]
        private Image balloonImage;

        [SerializeField]
        private GameObject balloonContentContainer;

        Image BalloonImage => balloonImage;

        GameObject BalloonContentContainer => balloonContentContainer;

        IBalloonItemModel BalloonItemModel;

        BalloonContent BalloonContent;

        bool Preselected;

        bool Selected;

        public void Inject(IBalloonItemModel model)
        {
            BalloonItemModel = model;
        }

        protected override void Start()
        {
            base.Start();
            Initialize();
            this.RegisterEventActivationHandler();
            StartObservingOnPointerDown();
            StartObservingAnswer();
            
        }

        void Initialize()
        {
            BalloonImage.sprite = this.GetPresenter().GetBalloonColorSpriteAtRandom();
            GameObject prefab = this.GetPresenter().GetBalloonContentPrefab(BalloonItemModel);
            IBalloonContentModel balloonContentModel = this.GetPresenter().GetBalloonContentModel(BalloonItemModel);
            BalloonContentContainer.transform.AddChildView<BalloonContent, IBalloonContentModel>(prefab, balloonContentModel);

            // Take(1) means only the first quiz shown after Start can preselect this balloon.
            this.GetPresenter().QuizShownAsObservable().Take(1).Subscribe(_ => PerformPreselected());
        }

        void PerformPreselected()
        {
            if(!this.GetPresenter().IsPreselectedBalloon(BalloonItemModel))
            {
                return;
            }

            // Setting both flags makes the tap handler ignore this balloon from now on. It also
            // makes a wrong answer play Incorrect_Selected for it.
            GetComponent<Animator>().SetTrigger("Select");
            Preselected = true;
            Selected = true;

            this.GetPresenter().UpdateBalloonItemSelectedStatus(true, BalloonItemModel);
        }

        void StartObservingAnswer()
        {
            // Both subscriptions react only to false answers and only for balloons whose model is
            // not correct. They split on Selected so that exactly one trigger fires: an unselected
            // wrong balloon plays Incorrect, and a selected one plays Incorrect_Selected. True
            // answers and correct balloons trigger nothing here.
            this.GetPresenter().AnswerAsObservable()
                .Where(answer => !answer)
                .Where(_ => !BalloonItemModel.Correct && !Selected)
                .Subscribe(_ =>
                {
                    GetComponent<Animator>().SetTrigger("Incorrect");
                })
                .AddTo(this);
            this.GetPresenter().AnswerAsObservable()
                .Where(answer => !answer)
                .Where(_ => !BalloonItemModel.Correct && Selected)
                .Subscribe(_ =>
                {
                    GetComponent<Animator>().SetTrigger("Incorrect_Selected");
                })
                .AddTo(this);
        }

        void StartObservingOnPointerDown()
        {
            this.OnPointerDownAsObservable()
                .Where(_ => !Preselected)
                .Subscribe(_ =>
                {
                    // The trigger is picked from the state before the toggle. Selected false plays
                    // Select and then becomes true, and that new value is what the presenter
                    // receives.
                    GetComponent<Animator>().SetTrigger(Selected ? "Unselect" : "Select");
                    Selected = !Selected;
                    this.GetPresenter().UpdateBalloonItemSelectedStatus(Selected, BalloonItemModel);
                })
                .AddTo(this);
        }
    }
}
