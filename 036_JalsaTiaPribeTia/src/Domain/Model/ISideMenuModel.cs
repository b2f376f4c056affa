/*
 * Model contract pairing a side menu value with its sprite and a maximum stock count.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.PribeTia.Domain.Model
{
    public interface ISideMenuModel : IModel
    {
        SideMenu SideMenu { get; }
        Sprite SideMenuImage { get; }
        int MaxStock { get; }
    }
}
