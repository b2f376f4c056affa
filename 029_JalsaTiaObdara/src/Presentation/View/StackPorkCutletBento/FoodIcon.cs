/*
 * Binds the shared bento food icon to this scene's food types, adding no behaviour.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.StackPorkCutletBento
{
  public class FoodIcon : BaseFoodIcon<Application.Enumerate.StackPorkCutletBento.FoodType>
  {
  }
}
