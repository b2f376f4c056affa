/*
 * Label on the more-apps button whose image is picked at random after performing.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace ZennoVik
{
	namespace UI
	{
		namespace CommonLinks
		{
			public class ButtonMoreAppsLabel : Image, IAssemblySprite
			{
				public override void Prepare()
				{
					base.Prepare();
					
					onPrepareDelegateList.Add(() =>
					{
						return true;
					});
				}
				
				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());

					// Range over ints excludes 3, so 0, 1 and 2 are equally likely; 2 keeps the
					// existing image name.
					switch(Random.Range(0, 3))
					{
						case 0:	imageName = "btn_recommend_icon_burger";	break;
						case 1:	imageName = "icon_LB_224";	break;
						case 2:	break;
					}
				}
			}
		}
	}
}
