/*
 * Fills the pack list. At Start it adds one PackSetPrefab child for each model from the
 * presenter's GetPackModelList, in the order the list gives them.
 */
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using JalsaTia.Brinenex.Domain.Model;
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Brinenex.Presentation.View.BookPackage
{
    public class PackArea : UIBehaviour, IButtonView
    {
        // ================================================================ Inspector

        [SerializeField] GameObject packSetPrefab;

        GameObject PackSetPrefab { get { return packSetPrefab; } }

        // ================================================================ Unity Event

        protected override void Start()
        {
            // Pack
            foreach (IPackModel packModel in this.GetPresenter().GetPackModelList())
            {
                // The model passed here is the one PackSet receives through its IInjectableView
                // Inject method and uses for its sprite, audio and selection checks.
                this.transform.AddChildView(PackSetPrefab, packModel);
            }
        }
    }
}
