/*
 * Serializable MusicEntity subclass fixed to the MusicName enum, with no added members.
 */
using System;
using UnityEngine;
using CAFU.Core.Data.Entity;
using JalsaTia.Norterel.Application;
using CAFU.Music.Data.Entity;
using UnityModule;

namespace JalsaTia.Norterel.Data.Entity
{
    [Serializable]
    public class MusicEntity : MusicEntity<MusicName>
    {
    }
}
