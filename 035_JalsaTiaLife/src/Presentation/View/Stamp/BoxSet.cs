/*
 * Holds an injected box model for the stamp screen. At start it adds the container prefab as a
 * child view and forwards the same model. Injection has to happen before Start, or a null model is
 * passed on.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Life.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Life.Presentation.View.Stamp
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
