/*
 * Defines the shape of a cake decoration: a cake type, a sample thumbnail and a sponge, plus
 * nested item bases for draggable sender items and receiver targets.
 */
using Models.Pavilion01.Enumerates;
using UnityEngine;

namespace Models.Pavilion01.Decoration {
    
    public abstract class AbstractDecoration : Base {

        public CakeType cakeType { get; set; }

        public abstract AbstractItem sampleThumbnail { get; }

        public abstract AbstractItem sponge { get; }

        public abstract class AbstractItem : Base {
            public abstract int itemType { get; }

            public abstract Vector2 position { get; }

            public abstract string spriteSheetName { get; }

            public abstract string imageName { get; }

            public string draggingImageAtlas;

            public string draggingImageName;
        }

        public abstract class AbstractSenderItem : AbstractItem {
        }

        /// <summary>
        /// Receiver targets add an index, which subclasses use in image names, and a depth.
        /// </summary>
        public abstract class AbstractReceiverItem : AbstractItem {
            public abstract int index { get; }

            public abstract int depth { get; }
        }
    }
}
