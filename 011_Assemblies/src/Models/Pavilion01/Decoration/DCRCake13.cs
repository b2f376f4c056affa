/*
 * Defines one cake-decorating setup as fixed data: a sponge base image, a sample thumbnail,
 * draggable source pieces (Item) and target slots (ItemMap), grouped into top-cream and side sets.
 * Each list property builds a new list of new objects on every read, so a caller can change a
 * returned list without affecting later reads. Sources carry a position and an Items value. Slots
 * add an index and a depth, and shift their y when read. All parts use one sprite sheet path, and
 * image names come from the lowercased enum name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion01.Decoration {
  public class DCRCake13 : AbstractDecoration {
    /// <summary>
    /// Values are implicit, 0 to 3 (Cream 0, Strawberry 1, Plate 2, Sash 3). itemType on Item and
    /// ItemMap returns these ints, so reordering the members changes the numbers both sides report.
    /// </summary>
    public enum Items {
      Cream, Strawberry, Plate, Sash
    }

    public DCRCake13() {
    }

    /// <summary>
    /// The three sources stand in a column at x -675, 300 apart from y 300 down to -300. Sash is
    /// kept apart in sideDecorationItems.
    /// </summary>
    public List<AbstractSenderItem> topCreamDecorationItems {
      get {      

        var decoItems = new List<AbstractSenderItem>();
        decoItems.Add(new Item(new Vector2(-675f, 300f), Items.Cream));
        decoItems.Add(new Item(new Vector2(-675f,   0f), Items.Strawberry));
        decoItems.Add(new Item(new Vector2(-675f,-300f), Items.Plate));

        return decoItems;
      }
    }

    public List<AbstractSenderItem> sideDecorationItems {
      get {      
        
        var decoItems = new List<AbstractSenderItem>();
        decoItems.Add(new Item(new Vector2(-680f, 0f), Items.Sash));

        return decoItems;
      }
    }

    /// <summary>
    /// Thirteen slots, each with index 1, so every slot's imageName ends in _1. The last argument
    /// is the depth, passed through unchanged (1 to 17 here, with gaps). Stored y is shifted down
    /// by 185 on read: the first slot, stored at (-9, 273), reports (-9, 88).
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
        // ItemMap.position skips the 185 shift for Sash, so this slot reports (0, -185) as stored.
        // That is the same point as the Sponge position.
        decoItemMap.Add(new ItemMap(new Vector2(0f, -185f), Items.Sash, 1, 16));

        return decoItemMap;
      }
    }


    public class SampleThumbnail : AbstractItem {
      public SampleThumbnail() : base() {
      }

      public override int    itemType      { get { return 0; } }
      public override Vector2 position     { get { return new Vector2(0, 0); } }
      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake13/Parts01"; } }
      public override string imageName       { get { return "sample_thumbnail"; } }
    }
    /// <summary>
    /// Each read returns a new SampleThumbnail instance.
    /// </summary>
    public override AbstractItem sampleThumbnail { get{ return new SampleThumbnail(); } }


    public class Sponge : AbstractItem {
      public Sponge() : base() {
      }

      public override int    itemType      { get { return 0; } }
      public override Vector2 position    { get { return new Vector2(0f, -185f); } }
      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake13/Parts01"; } }
      public override string imageName       { get { return "white_round_cake"; } }
    }
    public override AbstractItem sponge { get{ return new Sponge(); } }


    /// <summary>
    /// imageName lowercases the enum name, so Items.Strawberry gives decoration_item_strawberry.
    /// </summary>
    public class Item : AbstractSenderItem {
      private Vector2 _position;
      private Items _itemType;

      public Item(Vector2 position, Items items) : base() {
        _position = position;
        _itemType = items;
      }

      public override int    itemType { get { return (int)_itemType; } }
      public override Vector2 position { get { return _position; } }
      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake13/Parts01"; } }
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
      /// Non-Sash slots subtract 185 from y, the same amount as the Sponge's y of -185. Sash
      /// coordinates are used as stored.
      /// </summary>
      public override Vector2  position { get { 
        if (_itemType == Items.Sash) {
          return _position;
        } else {
          return new Vector2(_position.x, _position.y - 185f); 
        }
      } } 

      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake13/Parts01"; } }
      /// <summary>
      /// Built from the lowercased type and the index, e.g. Cream with index 1 gives
      /// decoration_cream_1.
      /// </summary>
      public override    string imageName    { get { return "decoration_" + _itemType.ToString().ToLower() + "_" + _index.ToString(); } }
    }
  }
}
