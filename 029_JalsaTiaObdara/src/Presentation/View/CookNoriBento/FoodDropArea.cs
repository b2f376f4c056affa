/*
 * Specialises the shared bento drop area for the nori bento FoodType enum. All drop behaviour
 * comes from BaseFoodDropArea, and the class adds no members of its own, so any change belongs in
 * the base.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.UI;
using Zenject;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Obdara.Application.Enumerate.CookNoriBento;
using TimelineName = JalsaTia.Obdara.Application.Enumerate.TimelineName;
using TimelineEntity = JalsaTia.Obdara.Data.Entity.TimelineEntity;
using JalsaTia.Obdara.Utility;

namespace JalsaTia.Obdara.Presentation.View.CookNoriBento
{
    public class FoodDropArea : BaseFoodDropArea<FoodType>
    {
    }
}
