/*
 * Six destinations; IDestinationEntity and IDestinationModel each carry one as Type.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum DestinationType
  {
    Fukuoka,
    Nagoya,
    Okinawa,
    Osaka,
    Sapporo,
    Tokyo
  }
}
