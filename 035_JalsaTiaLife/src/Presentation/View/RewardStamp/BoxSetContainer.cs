/*
 * Lays out one box of numbered stamp slots. The box stays active only while its start number is
 * below MAX_PLAY_COUNT. It creates NUMBER_COUNT_FOR_ONE_BOX number areas, each with a new model
 * from the presenter that carries a consecutive number and a fixed local position.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Domain;
using JalsaTia.Life.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using ViewExtension = JalsaTia.Life.Presentation.View.RewardStamp.ViewExtension;

namespace JalsaTia.Life.Presentation.View.RewardStamp
{
    public class BoxSetContainer : UIBehaviour, IInjectableView<IBoxModel>, CAFU.Core.Presentation.View.IView
    {
        private IBoxModel BoxModel;

        [SerializeField] private GameObject numberAreaPrefab;

        private GameObject NumberAreaPrefab => numberAreaPrefab;

        /// <summary>
        /// Local positions of the slots in a box, indexed by slot: three on the top row and two
        /// below. Only five entries exist, so the slot count must not exceed five.
        /// </summary>
        private static readonly List<Vector3>
            POSITION_LIST = new List<Vector3>()
            {
                new Vector3(-186, -31, 0),
                new Vector3(1, -31, 0),
                new Vector3(186, -31, 0),
                new Vector3(-91, -186, 0),
                new Vector3(96, -186, 0)
            };

        public void Inject(IBoxModel model)
        {
            BoxModel = model;
        }

        protected override void Start()
        {
            base.Start();
            SetActive();
            AddNumberAreas();
        }

        private void SetActive()
        {
            gameObject.SetActive(BoxModel.StartNumber.Value < Constants.MAX_PLAY_COUNT);
        }

        private void AddNumberAreas()
        {
            for (var i = 0; i < Constants.NUMBER_COUNT_FOR_ONE_BOX; i++)
            {
                INumberAreaModel model = this.GetPresenter().GetNewNumberAreaModel();
                // Slot i gets StartNumber + i. With a start of 6, slot 0 shows 6 and slot 2 shows
                // 8.
                model.Number.Value = BoxModel.StartNumber.Value + i;
                model.Position = POSITION_LIST[i];

                transform.AddChildView<NumberArea, INumberAreaModel>(NumberAreaPrefab, model);
            }
        }
    }
}
