/*
 * Marker component that Person finds among its children to tint.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.Munch {

    public class PersonCloth : MonoBehaviour, CAFU.Core.Presentation.View.IView {

    }

}
