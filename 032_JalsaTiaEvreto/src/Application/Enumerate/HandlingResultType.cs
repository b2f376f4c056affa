/*
 * Three correct handling outcomes and one Incorrect; default is CorrectUpper.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum HandlingResultType
  {
    CorrectUpper,
    CorrectLower,
    CorrectReturn,
    Incorrect
  }
}
