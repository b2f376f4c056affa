/*
 * Lets skill-screen views call GetPresenter to reach the SkillPresenter held by the scene's
 * Controller instance. The view argument itself is not used.
 */
using JalsaTia.Dalrevel.Presentation.Presenter;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
	public static class ViewExtension
	{
		/// <summary>
		/// IViewからSpecifyPresenterを取得する
		/// </summary>
		public static SkillPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
