/*
 * Binds the shared bento food-icon behaviour to this scene's FoodType enum, adding nothing else.
 */
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.StackChickenTatsutaBento {
    public class FoodIcon : BaseFoodIcon<Application.Enumerate.StackChickenTatsutaBento.FoodType> {
    }
}
