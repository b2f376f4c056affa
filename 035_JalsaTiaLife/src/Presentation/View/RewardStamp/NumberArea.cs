/*
 * Draws one numbered stamp slot from an injected model. At start it moves to the model's position
 * and compares the slot number with the presenter's point total to show or animate the seal. It
 * then builds the number from one gray digit sprite per decimal digit.
 */
using CAFU.Generics.Data.Entity;
using CAFU.Point.Presentation.Presenter;
using JalsaTia.Life.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ViewExtension = JalsaTia.Life.Presentation.View.RewardStamp.ViewExtension;

namespace JalsaTia.Life.Presentation.View.RewardStamp
{
    public class NumberArea : UIBehaviour, CAFU.Core.Presentation.View.IInjectableView<INumberAreaModel>, CAFU.Core.Presentation.View.IView
    {
        private INumberAreaModel NumberAreaModel;

        [SerializeField] private GameObject numberPrefab;
        [SerializeField] private GameObject numberCircle;
        [SerializeField] private GameObject seal;
        [SerializeField] private Image sealImage;

        private GameObject       NumberPrefab => numberPrefab;
        private GameObject       NumberCircle => numberCircle;
        private GameObject       Seal         => seal;
        private Image            SealImage    => sealImage;

        public void Inject(INumberAreaModel model)
        {
            NumberAreaModel = model;
        }

        protected override void Start()
        {
            base.Start();
            SetPosition();
            SetSeal();
            SetDigit();
        }

        private void SetDigit()
        {
            var number = NumberAreaModel.Number.Value;
            // Digits are taken least significant first. For 47, i = 0 gives 47 / 1 % 10 = 7 and i
            // = 1 gives 47 / 10 % 10 = 4, so the child for 7 is created before the one for 4.
            for (int i = 0, length = number.ToString().Length; i < length; i++)
            {
                var power = (int) System.Math.Pow(10, i);
                var digit = number / power % 10;

                var obj = Instantiate(NumberPrefab, numberCircle.transform);
                obj.GetComponent<Image>().sprite = this.GetPresenter().GetGrayDigit(digit).Value;
            }
        }

        private void SetSeal()
        {
            var currentNumber = NumberAreaModel.Number.Value;
            // The seal image shows on every slot numbered below the point total, and the slot
            // equal to the total plays Put instead. With 3 points, slots 1 and 2 show the seal and
            // slot 3 animates.
            SealImage.gameObject.SetActive(this.GetPresenter().GetPoint() > currentNumber);
            if (this.GetPresenter().GetPoint() == currentNumber)
            {
                Seal.GetComponent<Animator>().SetTrigger("Put");
            }
        }

        private void SetPosition()
        {
            transform.localPosition = NumberAreaModel.Position;
        }
    }
}
