using ZennoVik.Assemblies.Core;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.Top
{
	/// <summary>
	/// Static image of the title town, drawn behind the clouds and the town.
	/// </summary>
	public class BackgroundRoad : Image, IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => true);
		}
	}
}
