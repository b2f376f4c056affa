/*
 * Immutable-by-construction record of one pack: its type, name, image, name image and audio clip.
 * All five values are set together in the constructor, though the setters still allow later
 * changes.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model {
    public class PackModel : IPackModel {
        public PackModel( PackType type, string name,
            Sprite image, Sprite nameImage, AudioClip audio ) {

            Type = type;
            Name = name;
            Image = image;
            NameImage = nameImage;
            Audio = audio;
        }

        public PackType Type { get; set; }
        public string Name { get; set; }
        public Sprite Image { get; set; }
        public Sprite NameImage { get; set; }
        public AudioClip Audio { get; set; }
    }
}
