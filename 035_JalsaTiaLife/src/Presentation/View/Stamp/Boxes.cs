/*
 * Fills one page of stamp boxes. The serialized page number picks which box models the presenter
 * returns. Each model becomes a BoxSet child, in list order, with the model injected into it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using ViewExtension = JalsaTia.Life.Presentation.View.Stamp.ViewExtension;

namespace JalsaTia.Life.Presentation.View.Stamp
{
    public class Boxes : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField] private GameObject boxSetPrefab;
        [SerializeField] private int page;

        private GameObject BoxSetPrefab => boxSetPrefab;
        private int Page => page;

        protected override void Start()
        {
            foreach (IBoxModel model in this.GetPresenter().GetBoxModelList(Page))
            {
                transform.AddChildView<BoxSet, IBoxModel>(BoxSetPrefab, model);
            }
        }
    }
}
