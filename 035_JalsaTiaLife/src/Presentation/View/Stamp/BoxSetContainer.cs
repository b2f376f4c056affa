/*
 * Builds one box of stamp slots for the stamp screen. It hides itself when the box's start number
 * reaches MAX_PLAY_COUNT. It adds NUMBER_COUNT_FOR_ONE_BOX number areas, each given a new
 * presenter model that holds a consecutive number and a fixed local position.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Domain;
using JalsaTia.Life.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Life.Presentation.View.Stamp
{
    public class BoxSetContainer : UIBehaviour, IInjectableView<IBoxModel>, CAFU.Core.Presentation.View.IView
    {
        private IBoxModel BoxModel;

        [SerializeField] private GameObject numberAreaPrefab;

        private GameObject NumberAreaPrefab => numberAreaPrefab;

        /// <summary>
        /// Slot positions by index, three in the upper row and two in the lower. The slot count may
        /// be at most five, or the lookup goes out of range.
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
                // Numbers run on from the box's start: a box starting at 11 gives slot 0 the
                // number 11 and slot 4 the number 15.
                model.Number.Value = BoxModel.StartNumber.Value + i;
                model.Position = POSITION_LIST[i];

                transform.AddChildView<NumberArea, INumberAreaModel>(NumberAreaPrefab, model);
            }
        }
    }
}
