/*
 * Moves this tab under the content panel and keeps it hidden and not clickable until information
 * loads, then asks the presenter to load it.
 */
using CAFU.Core.Presentation.View;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class InformationTab : ObservableLifecycleMonoBehaviour, IView
    {
        //==================================
        // Variable
        //==================================
        [SerializeField] private Content content = default;

        //==================================
        // Property method
        //==================================


        private Content Content => this.content;


        //==================================
        // Class method
        //==================================

        protected override void OnStart()
        {
            base.OnStart();

            // As a child of Content it moves with the content slide, and as the first sibling it
            // is drawn behind the other children.
            this.transform.SetParent(this.Content.transform);
            this.transform.SetAsFirstSibling();

            this.GetPresenter().OnLoadInformationAsObservable
                .Subscribe(_ =>
                {
                    GetComponent<CanvasGroup>().alpha = 1.0f;
                    // GetComponentsInChildren also returns graphics on this object, so the tab
                    // itself becomes clickable too.
                    this.GetComponentsInChildren<Graphic>()
                        .ToList()
                        .ForEach(x => { x.raycastTarget = true; });
                });

            this.GetPresenter().LoadInformation();
        }
    }
}
