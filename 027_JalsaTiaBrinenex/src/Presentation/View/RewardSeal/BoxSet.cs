/*
 * Lays out one box of numbered areas. On Start it asks the presenter for a new area model for each
 * slot, numbers it upward from the injected box model's start number, places it at a fixed slot
 * position, and adds it as a child view. Inject must run before Start, because Start reads the box
 * model.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Domain;
using JalsaTia.Brinenex.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Brinenex.Presentation.View.RewardSeal
{
    public class BoxSet : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView, IInjectableView<IBoxModel>
    {
        [SerializeField]
        private GameObject numberAreaPrefab;

        /// <summary>
        /// Local offsets for the slots. Slot i holds the area numbered StartNumber + i, so this
        /// list needs at least NUMBER_COUNT_FOR_ONE_BOX entries or Start throws.
        /// </summary>
        private static readonly List<Vector3> POSITION_LIST = new List<Vector3>
        {
            new Vector3(-186f, 59f, 0f),
            new Vector3(1f, 59f, 0f),
            new Vector3(186f, 59f, 0f),
            new Vector3(-91f, -96f, 0f),
            new Vector3(96f, -96f, 0f)
        };

        private IBoxModel boxModel;

        private GameObject NumberAreaPrefab => numberAreaPrefab;

        public void Inject(IBoxModel model)
        {
            boxModel = model;
        }

        protected override void Start()
        {
            for (var i = 0; i < Constants.NUMBER_COUNT_FOR_ONE_BOX; i++)
            {
                var model = this.GetPresenter().GetNewNumberAreaModel();
                // With StartNumber 6, slot 0 gets 6 and slot 1 gets 7.
                model.Number.Value = boxModel.StartNumber.Value + i;
                model.Position = POSITION_LIST[i];
                CAFU.Core.Presentation.View.ViewExtension.AddChildView<NumberArea, INumberAreaModel>(transform, numberAreaPrefab, model);
            }
        }
    }
}
