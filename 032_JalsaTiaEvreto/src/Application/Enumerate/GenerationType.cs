/*
 * Generation categories whose zero default is Undefined, not Adult or Child; IServiceRequestModel
 * uses a GenerationType from another namespace, not this one.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum GenerationType
  {
    Undefined,
    Adult,
    Child
  }
}
