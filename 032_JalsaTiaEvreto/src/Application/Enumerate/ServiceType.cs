/*
 * Five service kinds carried by IServiceRequestModel.ServiceType.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum ServiceType
  {
    Water,
    AppleJuice,
    SkyTime,
    Tea,
    Toy
  }
}
