/*
 * Represents one person's bowl in the fruit-drop game. Start fills the bowl, person and two
 * order-fruit images from the presenter for the serialized PersonType, and stamps that type on the
 * IFruitCollidable children. Dropping either correct fruit hides that fruit and plays the bowl's
 * success animation. Once both fruits are in, the bowl deactivates at a later restart move, and a
 * bowl position change takes effect only when the move restarts.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class Bowl : MonoBehaviour, IView
    {
        // Bowl のアニメーションのトリガー.
        private const string TRIGGER_NAME_HIDE_FRUIT = "Hide";
        private const string TRIGGER_NAME_SUCCEED = "Succeed";

        /// <summary>
        /// シシコーン器の人物タイプ.
        /// </summary>
        [SerializeField]
        private PersonType personType;

        [SerializeField]
        private Image bowlImage;

        [SerializeField]
        private Image personImage;

        [SerializeField]
        private Image fruitFirst;

        [SerializeField]
        private Image fruitSecond;

        private PersonType PersonType => this.personType;

        private Image BowlImage => this.bowlImage;

        private Image PersonImage => this.personImage;

        private Image FruitFirst => this.fruitFirst;

        private Image FruitSecond => this.fruitSecond;

        /// <summary>
        /// Width of one bowl slot; BowlArea also uses SIZE.x to shorten the row's travel by one
        /// bowl per finished person.
        /// </summary>
        public static readonly Vector2 SIZE = new Vector2(700, 340);

        private void Start()
        {
            this.BowlImage.sprite = this.GetPresenter().GetLorvoraFlakeBowlSprite(this.PersonType);
            this.PersonImage.sprite = this.GetPresenter().GetPersonModel(this.PersonType).BowlIconImage;

            this.FruitFirst.sprite = this.GetPresenter().GetFruitModel(this.PersonType, FruitIndex.First).OrderImage;
            this.FruitSecond.sprite = this.GetPresenter().GetFruitModel(this.PersonType, FruitIndex.Second).OrderImage;

            // Pushes this bowl's PersonType into the IFruitCollidable components below it, such as
            // Detection; the parameterless GetComponentsInChildren finds only active ones.
            this.gameObject.GetComponentsInChildren<IFruitCollidable>().ToList().ForEach(x => x.PersonType = this.PersonType);

            this.GetPresenter()
                .OnDropCorrectFruitAsObservable(this.PersonType, FruitIndex.First)
                .Subscribe(_ => this.OnDropCorrectFruit(this.FruitFirst));

            this.GetPresenter()
                .OnDropCorrectFruitAsObservable(this.PersonType, FruitIndex.Second)
                .Subscribe(_ => this.OnDropCorrectFruit(this.FruitSecond));

            // SelectMany waits for a restart move after both fruits are correct before hiding the
            // bowl, so it stays visible until the sweep restarts; AddTo ties the subscription to
            // this component's lifetime.
            this.GetPresenter()
                .OnDropBothCorrectFruitAsObservable(this.PersonType)
                .SelectMany(this.GetPresenter().OnRestartMoveAsObservable())
                .Subscribe(_ => gameObject.SetActive(false))
                .AddTo(this);

            // Select carries the new position through the restart stream, so the move is applied
            // at restart moves after the change, not at once.
            this.GetPresenter()
                .OnChangeBowlPositionAsObservable(this.PersonType)
                .SelectMany(x =>
                    this.GetPresenter()
                        .OnRestartMoveAsObservable()
                        .Select(_ => x)
                )
                .Subscribe(bowlPosition =>
                {
                    // The slot index scales by bowl width: a position whose int value is 2 sits at
                    // x = 700 * 2 = 1400.
                    this.GetComponent<RectTransform>().anchoredPosition = new Vector2(SIZE.x * (int)bowlPosition, 0f);
                });
        }

        /// <summary>
        /// Takes a Component so either fruit Image can be passed; both the fruit and this bowl need
        /// an Animator for the triggers.
        /// </summary>
        private void OnDropCorrectFruit(Component fruImage)
        {
            fruImage.GetComponent<Animator>().SetTrigger(TRIGGER_NAME_HIDE_FRUIT);

            this.gameObject.GetComponent<Animator>().SetTrigger(TRIGGER_NAME_SUCCEED);
        }
    }
}
