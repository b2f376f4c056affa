/*
 * Builds an image entity from a name, its image URI and a Texture2D.
 */
using CAFU.Core.Domain.Translator;
using System;
using JalsaTia.Top.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Domain.Translator
{
    public interface IImageEntityTranslator : ITranslator
    {
        IImageEntity Translate(string name, Uri imageURI, Texture2D texture);
    }
}
