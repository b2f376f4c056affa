/*
 * Controller for the map subject screen that binds MapSubjectPresenter through its factory; its
 * Awake only defers to the base controller.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.MapSubject;

namespace JalsaTia.Solbevio.Presentation.View.MapSubject
{
	public class Controller : CAFU.Core.Presentation.View.Controller<Controller, MapSubjectPresenter, MapSubjectPresenter.Factory>
	{
		protected override void Awake()
		{
			base.Awake();
		}
	}
}
