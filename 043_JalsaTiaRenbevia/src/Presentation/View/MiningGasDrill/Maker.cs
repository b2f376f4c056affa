/*
 * An IView with an empty Start, adding no behaviour.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.MiningGasDrill
{
    public class Maker : MonoBehaviour, IView
    {
        private void Start()
        {
        }
    }
}
