using CAFU.Core.Presentation.Presenter;
namespace JalsaTia.Renbevia.Presentation.Presenter
{
	/// <summary>
	/// 戻るボタンを押した時の制御を行うPresenterです
	/// </summary>
	public interface IButtonBackPresenter : IPresenter
	{
		/// <summary>
		/// Determines whether this instance Button back enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is button back enabled; otherwise, <c>false</c>.</value>
		bool ButtonBackEnabled { get; set; }

		/// <summary>
		/// Called when [tap button back].
		/// </summary>
		void OnTapButtonBack();
	}
}
