/*
 * Serializable music record keyed by MusicName, adding nothing beyond its generic base.
 */
using System;
using CAFU.Music.Data.Entity;
using JalsaTia.Soltadex.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Soltadex.Data.Entity
{
    [Serializable]
    public class MusicEntity : MusicEntity<MusicName> {}
}
