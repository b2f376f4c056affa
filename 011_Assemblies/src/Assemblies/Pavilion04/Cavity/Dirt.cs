/*
 * Shows one debris image, chosen by its index, at an offset from a given point, then fades it out
 * over 0.5 s. The offset comes from a pattern table indexed by pattern and then by image index.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Common;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion04.Cavity
{
	// ゴミのサークル
	public class Dirt : Image, IAssemblySprite
	{ 
		/// <summary>
		/// Two patterns of two offsets, read as [patternIndex][index]. Example: pattern 1, index 0,
		/// position (10, 20) gives (-140, 70).
		/// </summary>
		private static UnityEngine.Vector2[][] POSITION_LIST = {
			new UnityEngine.Vector2[] {
				new UnityEngine.Vector2(-100, -50),
				new UnityEngine.Vector2( 100,  50),
			},
			new UnityEngine.Vector2[] {
				new UnityEngine.Vector2(-150,  50),
				new UnityEngine.Vector2( 100, -50),
			},
		};

		private int _index = -1;
		public int index
		{

			get
			{
				return _index;
			}
			set
			{
				if (_index != value)
				{
					_index = value;
				}
			}
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() => { 
				// Reports not ready while index is still -1. Once it is set, the image name is
				// built from it, for example cavity_dirt_01 for index 1.
				if (index == -1) {
					return false;
				}
				imageName = string.Format("cavity_dirt_{0:D2}", index);
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Show(UnityEngine.Vector2 position, int patternIndex)
		{
			// The sequence name includes the pattern, so each pattern has its own named sequence.
			// Alpha is reset to 1 before each fade, so repeated calls show the image again.
			sequence.
				InitOrLoad("ShowDirt" + patternIndex).
				Add(() => { 
				this.position = new UnityEngine.Vector2(position.x + POSITION_LIST[patternIndex][index].x, position.y + POSITION_LIST[patternIndex][index].y);
				alpha = 1f;
			}).
				FadeOutWithWait(this, 0.5f).
				Run();
		}
	}
}
