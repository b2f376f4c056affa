/*
 * Holds the static layout for one decorated cake: a brown sponge base, a thumbnail, draggable
 * sources and the slots they fill. The sources and slots are split into a top-cream set and a side
 * (Sash) set. Every list getter creates fresh Item or ItemMap objects on each access, so the lists
 * are never shared between reads. When a slot is read, it lowers its stored y by 185 unless it is
 * the Sash. All sprites come from the Cake14 Parts01 sheet, and names are derived from the Items
 * values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion01.Decoration {
  public class DCRCake14 : AbstractDecoration {
    /// <summary>
    /// Implicit values 0 to 3. These are what itemType reports, so inserting a member before Sash
    /// changes Sash's number from 3.
    /// </summary>
    public enum Items {
      Cream, Strawberry, Plate, Sash
    }

    public DCRCake14() {
    }

    public List<AbstractSenderItem> topCreamDecorationItems {
      get {      

        var decoItems = new List<AbstractSenderItem>();
        // Sources line up at x -675 with y 300, 0 and -300, one per top-cream type.
        decoItems.Add(new Item(new Vector2(-675f, 300f), Items.Cream));
        decoItems.Add(new Item(new Vector2(-675f,   0f), Items.Strawberry));
        decoItems.Add(new Item(new Vector2(-675f,-300f), Items.Plate));

        return decoItems;
      }
    }

    public List<AbstractSenderItem> sideDecorationItems {
      get {      
        
        var decoItems = new List<AbstractSenderItem>();
        // The only side source, at (-680, 0). It pairs with the single Sash slot in
        // sideDecorationItemMap.
        decoItems.Add(new Item(new Vector2(-680f, 0f), Items.Sash));

        return decoItems;
      }
    }

    /// <summary>
    /// All thirteen slots share index 1, so their images are decoration_cream_1,
    /// decoration_strawberry_1 or decoration_plate_1. Depths run 1 to 17, skipping 7, 8, 10 and 11.
    /// For example, the Plate slot stored at (-4, 185) reads back as (-4, 0).
    /// </summary>
    public List<AbstractReceiverItem> topCreamDecorationItemMap {
      get {
      
        var decoItemMap = new List<AbstractReceiverItem>();
        decoItemMap.Add(new ItemMap(new Vector2(  -9f, 273f), Items.Cream,      1,  1));
        decoItemMap.Add(new ItemMap(new Vector2( 103f, 284f), Items.Strawberry, 1,  2));
        decoItemMap.Add(new ItemMap(new Vector2(-121f, 284f), Items.Strawberry, 1,  3));
        decoItemMap.Add(new ItemMap(new Vector2( 195f, 220f), Items.Cream,      1,  4));
        decoItemMap.Add(new ItemMap(new Vector2(-210f, 220f), Items.Cream,      1,  5));
        decoItemMap.Add(new ItemMap(new Vector2( 260f, 163f), Items.Strawberry, 1,  6));
        decoItemMap.Add(new ItemMap(new Vector2(-263f, 163f), Items.Strawberry, 1,  9));
        decoItemMap.Add(new ItemMap(new Vector2( 220f,  55f), Items.Cream,      1, 12));
        decoItemMap.Add(new ItemMap(new Vector2(-216f,  55f), Items.Cream,      1, 13));
        decoItemMap.Add(new ItemMap(new Vector2(  -4f, 185f), Items.Plate,      1, 14));
        decoItemMap.Add(new ItemMap(new Vector2( 114f,  20f), Items.Strawberry, 1, 15));
        decoItemMap.Add(new ItemMap(new Vector2(-135f,  20f), Items.Strawberry, 1, 16));
        decoItemMap.Add(new ItemMap(new Vector2(  -9f, -10f), Items.Cream,      1, 17));

        return decoItemMap;
      }
    }
    public List<AbstractReceiverItem> sideDecorationItemMap {
      get {
        
        var decoItemMap = new List<AbstractReceiverItem>();
        // Sash is exempt from the y shift in ItemMap.position, so this slot reports (0, -185), the
        // Sponge's point.
        decoItemMap.Add(new ItemMap(new Vector2(0f, -185f), Items.Sash, 1, 16));

        return decoItemMap;
      }
    }

    public class SampleThumbnail : AbstractItem {
      public SampleThumbnail() : base() {
      }

      public override int    itemType      { get { return 0; } }
      public override Vector2 position     { get { return new Vector2(0, 0); } }
      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake14/Parts01"; } }
      public override string imageName       { get { return "sample_thumbnail"; } }
    }
    public override AbstractItem sampleThumbnail { get{ return new SampleThumbnail(); } }


    public class Sponge : AbstractItem {
      public Sponge() : base() {
      }
      
      public override int    itemType      { get { return 0; } }
      /// <summary>
      /// The sponge sits 185 below the origin, the same offset ItemMap subtracts from non-Sash
      /// slots.
      /// </summary>
      public override Vector2 position    { get { return new Vector2(0f, -185f); } }
      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake14/Parts01"; } }
      public override string imageName       { get { return "brown_round_cake"; } }
    }
    public override AbstractItem sponge { get{ return new Sponge(); } }


    public class Item : AbstractSenderItem {
      private Vector2 _position;
      private Items _itemType;

      public Item(Vector2 position, Items items) : base() {
        _position = position;
        _itemType = items;
      }

      public override int  itemType      { get { return (int)_itemType; } }
      public override Vector2 position { get { return _position; } }
      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake14/Parts01"; } }
      /// <summary>
      /// Items.Cream yields decoration_item_cream. This name is independent of position.
      /// </summary>
      public override string imageName { get { return "decoration_item_" + _itemType.ToString().ToLower(); } }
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
      public override int    itemType { get { return (int)_itemType; } }
      /// <summary>
      /// The Sash branch returns the stored point. Every other type is moved down 185, e.g. the
      /// slot stored at (260, 163) reports (260, -22).
      /// </summary>
      public override Vector2  position { get { 
        if (_itemType == Items.Sash) {
          return _position;
        } else {
          return new Vector2(_position.x, _position.y - 185f); 
        }
      } } 

      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake14/Parts01"; } }
      /// <summary>
      /// Type name plus index, e.g. Strawberry with index 1 gives decoration_strawberry_1.
      /// </summary>
      public override    string imageName    { get { return "decoration_" + _itemType.ToString().ToLower() + "_" + _index.ToString(); } }
    }
  }
}
