/*
 * Pooled bacteria prefab whose Initialize ignores the model and only turns on an attached Blink
 * component if one exists and is disabled, which makes Blink's OnEnable run again.
 */
using JalsaTia.Soltadex.Domain.Model;
using UnityEngine;
using CAFU.Spawner.Presentation.View;

namespace JalsaTia.Soltadex.Presentation.View.BloodVessel
{
    /// <summary>
    /// 細菌クラス
    /// </summary>
    public class Bacteria : MonoBehaviour, IInitializablePrefab<BacteriaModel>
    {
        public void Initialize(BacteriaModel model)
        {
            var blink = this.GetComponent<Blink>();

            if (blink && !blink.enabled)
            {
                blink.enabled = true;
            }
        }
    }
}
