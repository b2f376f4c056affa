/*
 * Read-only clerk model exposing the clerk type, its sprite, and the timeline names used for
 * reception, menu asking, menu acceptance and finishing.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Obdara.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.Model
{
    public interface IClerkModel : IModel
    {
        ClerkType ClerkType { get; }
        Sprite ClerkSprite { get; }
        TimelineName.Reception ReceptionTimelineName { get; }
        TimelineName.Menu MenuAskTimelineName { get; }
        TimelineName.Menu MenuOkTimelineName { get; }
        TimelineName.Finish FinishTimelineName { get; }
    }
}
