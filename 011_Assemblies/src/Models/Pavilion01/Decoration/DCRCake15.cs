/*
 * Configures an apple-pie decoration as fixed data: a pie base image, a thumbnail, one draggable
 * apple source, eleven apple slots and one Sash slot. The same apple source, built with its own
 * dragging atlas and image, appears in both the top and side sender lists. Slot indexes pick a
 * numbered piece image from the APDeco sheet, and every slot lowers its stored y by 185 when read.
 * Each property getter allocates new lists and objects on every call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion01.Decoration {
  public class DCRCake15 : AbstractDecoration {
    /// <summary>
    /// Shared y (150) for the apple source in both sender lists, so changing it moves both.
    /// </summary>
    private const float value = 150f;
    public enum Items {
      /// <summary>
      /// Explicit values start at 1, so itemType reports Apple as 6 and Sash as 5, not their
      /// declaration positions.
      /// </summary>
      Cream      = 1,
      Strawberry = 2,
      Blueberry  = 3,
      Paper      = 4,
      Sash       = 5,
      Apple      = 6
    }

    public DCRCake15() {
    }

    public List<AbstractSenderItem> topDecorationItems {
      get {      
        var decoItems = new List<AbstractSenderItem>();
        // The four-argument constructor gives this source a separate atlas and image used while
        // dragging.
        decoItems.Add(new Item(new Vector2(-650f, value), Items.Apple, "Pavilion01/Applepie/APProcessing_2", "dragging_apple"));
        return decoItems;
      }
    }

    public List<AbstractSenderItem> sideDecorationItems {
      get {      
        
        var decoItems = new List<AbstractSenderItem>();
        decoItems.Add(new Item(new Vector2(-650f, value), Items.Apple, "Pavilion01/Applepie/APProcessing_2", "dragging_apple"));
        return decoItems;
      }
    }

    /// <summary>
    /// Eleven apple slots with indexes 1 to 11, which select the piece image. Depths are 19 or 20.
    /// </summary>
    public List<AbstractReceiverItem> topDecorationItemMap {
      get {
      
        var decoItemMap = new List<AbstractReceiverItem>();
        decoItemMap.Add(new ItemMap(new Vector2( -16f, 416f), Items.Apple,  1, 19));
        decoItemMap.Add(new ItemMap(new Vector2( -12f, 324f), Items.Apple,  2, 20));
        decoItemMap.Add(new ItemMap(new Vector2(-302f, 296f), Items.Apple,  3, 20));
        decoItemMap.Add(new ItemMap(new Vector2( 255f, 303f), Items.Apple,  4, 19));
        decoItemMap.Add(new ItemMap(new Vector2( 336f,  82f), Items.Apple,  5, 20));
        decoItemMap.Add(new ItemMap(new Vector2(-373f,  72f), Items.Apple,  6, 20));
        decoItemMap.Add(new ItemMap(new Vector2( 211f, 162f), Items.Apple,  7, 20));
        decoItemMap.Add(new ItemMap(new Vector2(-256f, 181f), Items.Apple,  8, 20));
        decoItemMap.Add(new ItemMap(new Vector2( 112f, -64f), Items.Apple,  9, 19));
        decoItemMap.Add(new ItemMap(new Vector2( -37f,  23f), Items.Apple,  10, 20));
        decoItemMap.Add(new ItemMap(new Vector2(-133f, -71f), Items.Apple,  11, 20));

        return decoItemMap;
      }
    }
    public List<AbstractReceiverItem> sideDecorationItemMap {
      get {
        
        var decoItemMap = new List<AbstractReceiverItem>();
        // ItemMap here shifts every slot, Sash included, so this slot reports (0, -370).
        decoItemMap.Add(new ItemMap(new Vector2(0f, -185f), Items.Sash, 1, 29));

        return decoItemMap;
      }
    }

    public class SampleThumbnail : AbstractItem {
      public SampleThumbnail() : base() {
      }

      public override int     itemType {      get { return 0; } }
      public override Vector2 position {     get { return new Vector2(0, 0); } }
      public override string  spriteSheetName {get { return "Pavilion01/Decoration/Cake08/Parts02"; } }
      public override string  imageName {     get { return "sample_thumbnail"; } }
    }
    public override AbstractItem sampleThumbnail { get{ return new SampleThumbnail(); } }
    
     public class Sponge : AbstractItem {
      public Sponge() : base() {
      }
      
      public override int     itemType {      get { return 0; } }
      /// <summary>
      /// The base pie is placed at (-13, -104) and comes from the same atlas as the sender item.
      /// </summary>
      public override Vector2 position {    get { return new Vector2(-13f, -104f); } }
      public override string  spriteSheetName {get { return "Pavilion01/Applepie/APProcessing_2"; } }
      public override string  imageName {       get { return "pie_with_jam_03"; } }
    }
    public override AbstractItem sponge { get{ return new Sponge(); } }

    public class Item : AbstractSenderItem {
      private Vector2 _position;
      private Items _itemType;

      public Item(Vector2 position, Items items) : base() {
        _position = position;
        _itemType = items;
      }

      /// <summary>
      /// draggingImageAtlas and draggingImageName are not declared in Item, so these lines set
      /// members inherited from AbstractSenderItem. The two-argument constructor leaves them
      /// untouched.
      /// </summary>
      public Item(Vector2 position, Items items, string draggingImageAtlas, string draggingImageName) : base() {
        _position = position;
        _itemType = items;
        
        this.draggingImageAtlas = draggingImageAtlas;
        this.draggingImageName = draggingImageName;
      }

      public override int  itemType {      get { return (int)_itemType; } }
      public override Vector2 position { get { return _position; } }
      public override string spriteSheetName { get { return "Pavilion01/Applepie/APProcessing_2"; } }
      /// <summary>
      /// The name is fixed regardless of _itemType, so every source here shows the same icon.
      /// </summary>
      public override string imageName { get { return "appleIcon_1"; } }
    }
    
    public class ItemMap : AbstractReceiverItem {
      private Vector2 _position;
      private Items _itemType;
      private int _index;
      private int _depth;

      public ItemMap(Vector2 position, Items items, int index, int depth) : base() {
        _position = position;
        _itemType = items;
        _index    = index;
        _depth    = depth;
      }

      public override int depth { get { return _depth; } }
      public override int index { get { return _index; } }

      public override int    itemType {      get { return (int)_itemType; } }
      /// <summary>
      /// Unconditional 185 shift: slot 1, stored at (-16, 416), reports (-16, 231).
      /// </summary>
      public override Vector2 position   { get { return new Vector2(_position.x, _position.y - 185f); } }
      public override string spriteSheetName { get { return "Pavilion01/Applepie/APDeco"; } }
      public override string imageName       { get {
        // Pads single-digit indexes to two digits. Index 9 gives deco_apple_piece09 and index 10
        // gives deco_apple_piece10, so the art names must follow this two-digit pattern.
        if (_index < 10) {
						return "deco_apple_piece0" + _index.ToString(); 
				} else {
		    return "deco_apple_piece" + _index.ToString();
        }
      }
      }
    }
  }
}
