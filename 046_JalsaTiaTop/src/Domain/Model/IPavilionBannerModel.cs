/*
 * Model for one pavilion banner: fixed data (Index, ProjectName, Code, small and large image
 * models) plus reactive layout state that views can observe.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Common.Projects.Application.Enumerates;
using UniRx;
using Domain.Model;

namespace JalsaTia.Top.Domain.Model
{
    public interface IPavilionBannerModel : IModel
    {
        int Index { get; }
        ProjectName ProjectName { get; }
        string Code { get; }
        IImageModel SmallSpriteModel { get; }
        IImageModel LargeSpriteModel { get; }

        /// <summary>
        /// Integer distance from the center; this and the three properties below are UniRx reactive
        /// properties, so a new value is pushed to subscribers.
        /// </summary>
        IntReactiveProperty DistanceFromCenter { get; }
        Vector3ReactiveProperty Position { get; }
        Vector3ReactiveProperty Scale { get; }
        /// <summary>
        /// Order among siblings, in the sense of Unity's transform sibling index.
        /// </summary>
        IntReactiveProperty SiblingIndex { get; }
    }
}
