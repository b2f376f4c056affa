/*
 * Marker component; Person finds children of this type to tint their clothes.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.Order
{
	public class PersonCloth : MonoBehaviour, IView
	{
	}
}
