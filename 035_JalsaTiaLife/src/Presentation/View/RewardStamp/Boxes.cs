/*
 * Builds the reward stamp boxes. It asks the presenter for the box models and adds one BoxSet
 * child per model in reverse order, injecting each model. The last model in the list therefore
 * becomes the first child.
 */
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using ViewExtension = JalsaTia.Life.Presentation.View.RewardStamp.ViewExtension;

namespace JalsaTia.Life.Presentation.View.RewardStamp
{
    public class Boxes : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField] private GameObject boxSetPrefab;

        private GameObject BoxSetPrefab => boxSetPrefab;

        protected override void Start()
        {
            foreach (IBoxModel model in this.GetPresenter().GetBoxModelList().Reverse())
            {
                transform.AddChildView<BoxSet, IBoxModel>(BoxSetPrefab, model);
            }
        }
    }
}
