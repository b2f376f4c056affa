/*
 * Plain int highest score; unlike IScoreModel it is not reactive.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface IHighestScoreModel : IModel
  {
    int Score { get; set; }
  }
}
