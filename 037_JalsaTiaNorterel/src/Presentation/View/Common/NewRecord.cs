using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Norterel.Presentation.View.Common
{
    public class NewRecord : UIBehaviour, IView
    {
        /// <summary>
        /// Start is called on the frame when a script is enabled just before 
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            this.GetPresenter<INewRecordPresenter>().OnChangeNewRecord
                .Subscribe(this.Render)
                .AddTo(this);
        }

        /// <summary>
        /// The object hides itself when the value is false; once inactive it still receives
        /// updates, because the subscription belongs to this component rather than to the active
        /// state.
        /// </summary>
        protected void Render(bool isNewRecord)
        {
            Debug.Log(isNewRecord);

            this.gameObject.SetActive(isNewRecord);
        }
    }
}
