/*
 * Pairs a word type with its sprite. Both are get-only and set once in the constructor.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model {
    public class WordModel : IWordModel {
        public WordModel( WordType Type, Sprite Sprite ) {
            // The parameters share the property names, so this. is needed to assign the properties
            // rather than the parameters.
            this.Type = Type;
            this.Sprite = Sprite;
        }

        public WordType Type { get; }
        public Sprite Sprite { get; }
    }
}
