/*
 * Lists every word, grouped by pack in PackType order: ten animals, six clothing items, ten
 * colours, nine fruits, ten vegetables and ten vehicles.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// 単語の種類
    /// </summary>
    public enum WordType
    {
        Bear,
        Cat,
        Cow,
        Dog,
        Elephant,
        Giraffe,
        Gorilla,
        Lion,
        Monkey,
        Pig,

        Hat,
        Mittens,
        Pants,
        Shoes,
        Skirt,
        Tshirt,

        Black,
        Blue,
        Brown,
        Green,
        /// <summary>
        /// Named OrangeColor because enum member names must be unique and Orange is taken by the
        /// fruit below.
        /// </summary>
        OrangeColor,
        Pink,
        Purple,
        Red,
        White,
        Yellow,

        Apple,
        Banana,
        Cherry,
        Lemon,
        Melon,
        Orange,
        Peach,
        Pineapple,
        Strawberry,

        Broccoli,
        Carrot,
        Cucumber,
        Eggplant,
        Greenpepper,
        Lettuce,
        Mushroom,
        Onion,
        Potato,
        Tomato,

        Airplane,
        Ambulance,
        Bicycle,
        Bullettrain,
        Bus,
        Car,
        Fireengine,
        Helicopter,
        Ship,
        Train,
    }
}
