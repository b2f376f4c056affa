/*
 * Contract for one wrap type's settings: package sprites for closed, open and cut states, tap and
 * pull guides, and float film gaps and amplitude.
 */
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Model
{
	public interface IWrapModel : CAFU.Core.Domain.Model.IModel
	{
        Enumerates.WrapType WrapType { get; }

        Sprite PackageImageClose { get; }
        Sprite PackageImageOpen { get; }
        Sprite PackageImageCut { get; }
        Sprite TapGuide { get; }
        Sprite PullNavigationSign { get; }

        float FilmTopGap { get; }
        float FilmBottomGap { get; }
        float Amplitude { get; }
    }
}
