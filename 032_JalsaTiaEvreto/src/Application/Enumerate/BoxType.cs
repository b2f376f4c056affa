/*
 * Distinguishes two box kinds; default(BoxType) is CollectBox.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum BoxType
  {
    CollectBox,
    TrashBox
  }
}
