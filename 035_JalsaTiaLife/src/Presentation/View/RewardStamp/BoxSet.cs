/*
 * Holds an injected box model for the reward stamp screen. At start it creates the container
 * prefab as a child view and passes the same model on. The model must be injected before Start
 * runs, because Initialize forwards whatever BoxModel holds at that moment.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Life.Presentation.View.RewardStamp
{
    public class BoxSet : UIBehaviour, IInjectableView<IBoxModel>, CAFU.Core.Presentation.View.IView
    {
        private IBoxModel BoxModel;

        [SerializeField] private GameObject boxSetContainerPrefab;

        private GameObject BoxSetContainerPrefab => boxSetContainerPrefab;

        public void Inject(IBoxModel model)
        {
            BoxModel = model;
        }

        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        private void Initialize()
        {
            transform.AddChildView<BoxSetContainer, IBoxModel>(BoxSetContainerPrefab, BoxModel);
        }
    }
}
