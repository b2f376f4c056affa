/*
 * The car picture for the wash screen, plus three water-drop overlays that the towel must clear.
 * Perform creates the drops after the base setup, ShowWaterDrops fades them in, and Wipe hands
 * each towel position to every drop, which checks whether the point lies on it.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using Models.Pavilion03;
using UnityEngine;

namespace Assemblies.Pavilion03.OptionWash
{
    public class Car : Image, IAssemblyRawImage
    {
        /// <summary>
        /// The number of drops. Container.Wiped ends the wiping step once its count equals this
        /// value.
        /// </summary>
        public const int WATER_DROP_AMOUNT = 3;

        /// <summary>
        /// Each drop counts towel positions that land on it and clears once its count reaches this
        /// value.
        /// </summary>
        public const int WIPE_AMOUNT = 100;
        
        private WaterDrop_01 waterDrop_01;
        private WaterDrop_02 waterDrop_02;
        private WaterDrop_03 waterDrop_03;
        
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                // The car index picks the picture, so index 3 gives Pavilion03/Common/car_03.
                imageName = string.Format("Pavilion03/Common/car_{0:D2}", Models.Pavilion03.Car.instance.index);
                return true;
            });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            waterDrop_01 = Instantiate<WaterDrop_01>();
            waterDrop_02 = Instantiate<WaterDrop_02>();
            waterDrop_03 = Instantiate<WaterDrop_03>();
        }

        public void ShowWaterDrops()
        {
            waterDrop_01.Show();
            waterDrop_02.Show();
            waterDrop_03.Show();
        }

        public void Wipe(Vector2 position)
        {
            waterDrop_01.Wipe(position);
            waterDrop_02.Wipe(position);
            waterDrop_03.Wipe(position);
        }
    }
}
