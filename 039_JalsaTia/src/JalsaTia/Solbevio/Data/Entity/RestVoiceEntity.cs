/*
 * Serializable row pairing a RestType with a voice AudioClip for that kind of rest.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class RestVoiceEntity : IGenericEntity
    {
        public RestType RestType;
        public AudioClip Voice;
    }
}
