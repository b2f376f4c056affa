/*
 * Request progress held in IServiceRequestModel.Status; None is the zero default.
 */
namespace JalsaTia.Evreto.Application.Enumerate
{
  public enum PassengerStatus
  {
    None,
    Waiting,
    Received
  }
}
