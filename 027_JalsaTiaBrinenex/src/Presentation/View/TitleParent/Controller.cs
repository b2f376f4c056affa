/*
 * Starts the title parent scene by turning input on and logging a 'title_parent' show event.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Utility;
using JalsaTia.Brinenex.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.TitleParent
{
    public class Controller : Controller<Controller,
                                         TitleParentPresenter,
                                         TitleParentPresenter.Factory>
    {
#region Unity lifecycle methods
        protected override void OnStart()
        {
            base.OnStart();
            
            // Unlike the title Controller, this does not hold input back for a timeline; it turns
            // input on at once.
            Singleton<EventActivator>.Instance.Activate();
            
            FirebaseAnalytics.Instance.LogEventShow("title_parent");
        }
#endregion
    }
}
