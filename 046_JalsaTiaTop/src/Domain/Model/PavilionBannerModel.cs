/*
 * Per-banner state: identity and sprites are set from outside, while distance, position, scale and
 * sibling index are reactive properties created with the instance, so their references never
 * change and observers can subscribe once. The list model's lookup matches on Index.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.Projects.Application.Enumerates;
using UniRx;
using Domain.Model;

namespace JalsaTia.Top.Domain.Model
{
    public class PavilionBannerModel : IPavilionBannerModel
    {
        public int Index { get; set; }
        public ProjectName ProjectName { get; set; }
        public string Code { get; set; }
        public IImageModel SmallSpriteModel { get; set; }
        public IImageModel LargeSpriteModel { get; set; }
        public IntReactiveProperty DistanceFromCenter { get; } = new IntReactiveProperty();
        public Vector3ReactiveProperty Position { get; } = new Vector3ReactiveProperty();
        public Vector3ReactiveProperty Scale { get; } = new Vector3ReactiveProperty();
        public IntReactiveProperty SiblingIndex { get; } = new IntReactiveProperty();
    }
}
