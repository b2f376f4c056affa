/*
 * Builds one box of numbered areas. At Start it creates NUMBER_COUNT_FOR_ONE_BOX NumberArea
 * children. Each child gets a fresh model from the presenter, holding consecutive numbers that
 * start at the box's StartNumber, and is placed at a fixed local slot from POSITION_LIST. Inject
 * must supply the box model before Start runs.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Brinenex.Domain;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Brinenex.Presentation.View.BookSeal
{
    public class BoxSet : UIBehaviour, IButtonView, IInjectableView<IBoxModel>
    {
        // ================================================================ Constant

        static readonly List<Vector3> POSITION_LIST = new List<Vector3>
        {
            new Vector3(-186.0f, 59.0f),
            new Vector3(   1.0f, 59.0f),
            new Vector3( 186.0f, 59.0f),
            new Vector3( -91.0f, -96.0f),
            new Vector3(  96.0f, -96.0f)
        };

        // ================================================================ Data

        IBoxModel boxModel;

        // ================================================================ Inspector

        [SerializeField] GameObject numberAreaPrefab;

        GameObject NumberAreaPrefab { get { return numberAreaPrefab; } }

        // ================================================================ Initializer

        public void Inject(IBoxModel model)
        {
            boxModel = model;
        }

        // ================================================================ Unity Event

        protected override void Start()
        {
            // Slot i takes POSITION_LIST[i]: three slots in a top row at y 59 and two in a lower
            // row at y -96. NUMBER_COUNT_FOR_ONE_BOX must not exceed 5, or the indexing throws.
            for (int i = 0; i < Constants.NUMBER_COUNT_FOR_ONE_BOX; i++)
            {
                // A fresh model for each slot keeps every NumberArea's number independent.
                INumberAreaModel numberAreaModel = this.GetPresenter().GetNewNumberAreaModel();
                // Numbers are consecutive from StartNumber: with StartNumber 11, i = 0 to 4 gives
                // 11 to 15.
                numberAreaModel.Number.Value = boxModel.StartNumber.Value + i;
                numberAreaModel.Position = POSITION_LIST[i];

                this.transform.AddChildView<NumberArea, INumberAreaModel>(numberAreaPrefab, numberAreaModel);
            }
        }
    }
}
