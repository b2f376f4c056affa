/*
 * Avatar model holding the avatar prefab and one sprite per face makeup slot, all with setters, so
 * makeup choices can be written into it.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.UseCase
{
    /// <summary>
    /// アバター情報を持っているModelのInterface
    /// </summary>
    public interface IAvatarModel : IModel
    {
        GameObject Prefab { get; set; }
        
        Sprite CheeksImage { get; set; }

        Sprite EyeblowsImage { get; set; }

        Sprite EyesImage { get; set; }

        Sprite EyesSubImage { get; set; }

        Sprite LipsImage { get; set; }
    }
}
