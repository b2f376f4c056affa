/*
 * Shows either the boy or the girl doctor object at start, as chosen by the presenter's
 * NeedChangeToGirl.
 */
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Soltadex.Presentation.View.Exam
{
    public class Doctor : UIBehaviour, IButtonView
    {
        [SerializeField]
        GameObject _boy;
        [SerializeField]
        GameObject _girl;

        protected override void Start()
        {
            base.Start();
            var presenter = this.GetPresenter<IDoctorRenderablePresenter>();
            // Both branches set both objects, so exactly one is active whatever state they had in
            // the scene.
            if (presenter.NeedChangeToGirl())
            {
                _boy.SetActive(false);
                _girl.SetActive(true);
            }
            else
            {
                _boy.SetActive(true);
                _girl.SetActive(false);
            }

        }
    }
}
