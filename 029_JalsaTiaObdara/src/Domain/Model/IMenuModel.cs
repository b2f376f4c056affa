/*
 * Read-only menu entry linking a menu type to a scene name, a menu timeline and the finished bento
 * sprite.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Obdara.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.Model
{
    public interface IMenuModel : IModel
    {
        Application.Enumerate.Menu.MenuType MenuType { get; }
        SceneName SceneName { get; }
        TimelineName.Menu TimelineName { get; }
        Sprite FinishBentoSprite { get; }
    }
}
