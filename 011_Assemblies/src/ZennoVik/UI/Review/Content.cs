/*
 * Review dialog panel: its prepare delegate sizes it and its image from
 * Container.CalculateSizeContent, and Perform then creates the title, the message and the three
 * buttons.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace ZennoVik.UI.Review
{
	public class Content : Image, IAssemblySprite
	{
		/// <summary>
		/// Create a new instance.
		/// </summary>
		public Content () { }

		/// <summary>
		/// Execute preparation.
		/// </summary>
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				size = Container.instance.CalculateSizeContent ();
				imageSize = Container.instance.CalculateSizeContent ();
				
				return(true);
			});
		}

		/// <summary>
		/// Perform
		/// </summary>
		/// <returns>This is Coroutine</returns>
		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			Instantiate<ContentTitle> ();
			Instantiate<ContentMessage> ();

			// Each buttonType is assigned right after Instantiate; Button's prepare delegate
			// returns false until it is set, and the type decides the button's position and
			// action.
			var buttonWrite = Instantiate<Button> ();
			buttonWrite.buttonType = Button.ButtonType.Write;

			var buttonLator = Instantiate<Button> ();
			buttonLator.buttonType = Button.ButtonType.Lator;

			var buttonNever = Instantiate<Button> ();
			buttonNever.buttonType = Button.ButtonType.Never;
		}
	}
}
