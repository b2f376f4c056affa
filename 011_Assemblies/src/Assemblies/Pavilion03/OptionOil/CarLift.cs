/*
 * Shows the lift under the car as a raw image. Preparation adds one step that returns true at
 * once, and Perform only runs the base start.
 */
using System.Collections;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion03.OptionOil
{
    /// <summary>
    /// 車：リフト
    /// </summary>
    public class CarLift : Image, IAssemblyRawImage
    {
        public CarLift()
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
            yield return StartCoroutine(base.Perform());
        }
    }
}
