/*
 * Draws the car picture chosen by the car model's index, and swaps it for the open-bonnet picture
 * when asked. Both paths match images that the container queues during its preparation.
 */
using System.Collections;

using ZennoVik;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion03.OptionOil
{
    /// <summary>
    /// 車イメージ
    /// </summary>
    public class CarImage : Image, IAssemblyRawImage
    {
        public CarImage()
        {
        }

        /// <summary>
        /// アセンブリ処理の事前登録
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            // 読み込むイメージを決定
            onPrepareDelegateList.Add(() =>
            {
                // The index is used unchanged as two digits, so index 3 loads
                // "Pavilion03/Common/car_03".
                imageName = "Pavilion03/Common/car_{0:D2}"
                    .Sprintf(Models.Pavilion03.Car.instance.index);
                    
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

        //--------------------

        /// <summary>
        /// ボンネットは開いた状態のイメージに差し替える
        /// </summary>
        public void OpenBonnet()
        {
            // Sprintf applies only to the literal, before the prefix is joined, so index 3 gives
            // "Pavilion03/OptionOil/car_bonnet_open_03".
            imageName = Container.RESOURCE_PREFIX + "car_bonnet_open_{0:D2}"
                .Sprintf(Models.Pavilion03.Car.instance.index);
        }
    }
}
