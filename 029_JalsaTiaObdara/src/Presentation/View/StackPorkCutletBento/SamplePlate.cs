/*
 * Binds the shared bento sample plate to this scene's food types, adding no behaviour.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.StackPorkCutletBento
{
  public class SamplePlate : BaseSamplePlate<Application.Enumerate.StackPorkCutletBento.FoodType>
  {
  }
}
