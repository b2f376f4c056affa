/*
 * Names the game's scenes; several have a matching _Tutorial member, and each member has a
 * same-named enum nested in TimelineName.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum SceneName
  {
    Arrival,

    Attendant,
    Attendant_Tutorial,

    Cleaning,
    Cleaning_Tutorial,

    Counter,

    Finish,

    Flight,

    Handling,
    Handling_Tutorial,

    Luggage,
    Luggage_Tutorial,

    Pilot,

    Result,

    SeeOff,

    Start,

    Title,
    Title_Parent
  }
}
