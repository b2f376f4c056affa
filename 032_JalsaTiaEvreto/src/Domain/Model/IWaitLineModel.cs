/*
 * A waiting line of avatar models: Enqueue adds one, DequeueAndEnqueue takes one and returns one,
 * plus a list getter and an enqueue stream.
 */
using CAFU.Core.Domain.Model;
using System;
using System.Collections.Generic;

namespace JalsaTia.Evreto.Domain.Model
{
  public interface IWaitLineModel : IModel
  {
    List<IAvatarModel> GetAvatarModelList();
    void Enqueue(IAvatarModel avatarModel);
    IAvatarModel DequeueAndEnqueue(IAvatarModel avatarModel);
    IObservable<IAvatarModel> OnEnqueueAsObservable();
  }
}
