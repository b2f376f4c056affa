/*
 * Shows the raw-image background with no extra preparation; its single prepare step returns true
 * at once, so it never holds preparation back.
 */
using System.Collections;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion03.OptionOil
{
    /// <summary>
    /// 背景
    /// </summary>
    public class Background : Image, IAssemblyRawImage
    {
        public Background()
        {
        }
        
        /// <summary>
        /// アセンブリ処理の事前登録
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        /// <summary>
        /// アセンブリのスタート
        /// </summary>
        public override IEnumerator Perform()
        {
            // Perform only runs the base start and registers no events.
            yield return StartCoroutine(base.Perform());
        }
    }
}
