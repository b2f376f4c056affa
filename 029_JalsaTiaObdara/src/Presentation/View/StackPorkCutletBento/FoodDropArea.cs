/*
 * Binds the shared bento drop area to this scene's food types, adding no behaviour.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.StackPorkCutletBento
{
  public class FoodDropArea: BaseFoodDropArea<Application.Enumerate.StackPorkCutletBento.FoodType>
  {
  }
}
