/*
 * Lays out one page of boxes. At Start it asks the presenter for the box models of the
 * Inspector-set page and adds one BoxSet child per model.
 */
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using JalsaTia.Brinenex.Domain.Model;
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Brinenex.Presentation.View.BookSeal
{
    public class Boxes : UIBehaviour, IButtonView
    {
        // ================================================================ Inspector

        [SerializeField] GameObject boxSetPrefab;
        /// <summary>
        /// Set in the Inspector and passed unchanged to GetBoxModelList; there is no range check
        /// here.
        /// </summary>
        [SerializeField] int page;

        GameObject BoxSetPrefab { get { return boxSetPrefab; } }
        int Page { get { return page; } }

        // ================================================================ Unity Event

        protected override void Start()
        {
            // Box
            foreach (IBoxModel boxModel in this.GetPresenter().GetBoxModelList(Page))
            {
                // Each BoxSet reads its model's StartNumber in its own Start to number its areas,
                // so the models given here must carry that value.
                this.transform.AddChildView<BoxSet, IBoxModel>(BoxSetPrefab, boxModel);
            }
        }
    }
}
