/*
 * Stores the highest score as a plain integer, with no change notification.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;
namespace JalsaTia.Evreto.Domain.Model
{
  public class HighestScoreModel : IHighestScoreModel
  {
    public int Score { get; set; }
  }
}
