/*
 * Supplies one top-only decoration layout: a base image, a thumbnail, four draggable sources and
 * four matching slots, one per Items value. Each source carries an enabled flag, and each slot
 * carries a default ReceiverItem.State given at construction. Both flags are exposed through
 * non-override properties, so only code holding the concrete DCRCake16 types can read them. Slot
 * positions come back as stored, and sources and slots share the name decoration_<type>. The
 * getters build new lists on every read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion01.Decoration {
  public class DCRCake16 : AbstractDecoration {
    public enum Items {
      /// <summary>
      /// Implicit values 0 to 3. imageName lowercases them, so Item3 gives decoration_item3 on both
      /// the source and its slot.
      /// </summary>
      Item1,  Item2,  Item3,  Item4
    }

    public DCRCake16() {
    }

    public List<AbstractSenderItem> topDecorationItems {
      get {      

        var decoItems = new List<AbstractSenderItem>();
        // Item1 and Item2 are created enabled and Item3 and Item4 disabled. Their slots are given
        // defaultState Disable and Unlink respectively.
        decoItems.Add(new Item(new Vector2(-680f,  400f), Items.Item1, true));
        decoItems.Add(new Item(new Vector2(-680f,  100f), Items.Item2, true));
        decoItems.Add(new Item(new Vector2(-680f, -200f), Items.Item3, false));
        decoItems.Add(new Item(new Vector2(-680f, -400f), Items.Item4, false));

        return decoItems;
      }
    }

    public List<AbstractReceiverItem> topDecorationItemMap {
      get {
      
        var decoItemMap = new List<AbstractReceiverItem>();
        // Indexes 1 to 4 follow enum order, but depths are 19, 16, 17 and 18, so depth order
        // differs from list order.
        decoItemMap.Add(new ItemMap(new Vector2( -85f, -105f), Items.Item1, 1, 19, Assemblies.Pavilion01.Decoration.ReceiverItem.State.Disable));
        decoItemMap.Add(new ItemMap(new Vector2(  50f, -100f), Items.Item2, 2, 16, Assemblies.Pavilion01.Decoration.ReceiverItem.State.Disable));
        decoItemMap.Add(new ItemMap(new Vector2( 100f,  -50f), Items.Item3, 3, 17, Assemblies.Pavilion01.Decoration.ReceiverItem.State.Unlink));
        decoItemMap.Add(new ItemMap(new Vector2( 100f,    0f), Items.Item4, 4, 18, Assemblies.Pavilion01.Decoration.ReceiverItem.State.Unlink));

        return decoItemMap;
      }
    }

    public class SampleThumbnail : AbstractItem {
      public SampleThumbnail() : base() {
      }

      public override int    itemType      { get { return 0; } }
      public override Vector2 position     { get { return new Vector2(0, 0); } }
      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake16/Parts01"; } }
      public override string imageName       { get { return "sample_thumbnail"; } }
    }
    public override AbstractItem sampleThumbnail { get{ return new SampleThumbnail(); } }


    public class Sponge : AbstractItem {
      public Sponge() : base() {
      }

      public override int    itemType      { get { return 0; } }
      /// <summary>
      /// The base is drawn at (0, -185). The slot positions are not offset by this amount, since
      /// ItemMap.position returns them as given.
      /// </summary>
      public override Vector2 position    { get { return new Vector2(0f, -185f); } }
      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake16/Parts01"; } }
      public override string imageName       { get { return "cake16_base"; } }
    }
    public override AbstractItem sponge { get{ return new Sponge(); } }

    public class Item : AbstractSenderItem {
      private Vector2 _position;
      private Items _itemType;
      private bool _isEnabled;

      public Item(Vector2 position, Items items, bool isEnabled) : base() {
        _position = position;
        _itemType = items;
        _isEnabled = isEnabled;
      }

      public override int itemType { get { return (int)_itemType; } }
      /// <summary>
      /// This is not an override, so a caller needs a DCRCake16.Item reference, not an
      /// AbstractSenderItem, to read the flag.
      /// </summary>
      public bool isEnabled {get{return _isEnabled;}}
      public override Vector2 position { get { return _position; } }
      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake16/Parts01"; } }
      public override string imageName { get { return "decoration_" + _itemType.ToString().ToLower(); } }
    }

    public class ItemMap : AbstractReceiverItem {
      private Vector2 _position;
      private Items _itemType;
      private int _index;
      private int _depth;
			private Assemblies.Pavilion01.Decoration.ReceiverItem.State _defaultState;

      public ItemMap(Vector2 position, Items items, int index, int depth, Assemblies.Pavilion01.Decoration.ReceiverItem.State defaultState) : base() {
        _position = position;
        _itemType = items;
        _index    = index;
        _depth    = depth;
				_defaultState = defaultState;
      }

      public override int depth { get { return _depth; } }
      public override int index { get { return _index; } }
      public override int    itemType { get { return (int)_itemType; } }
			/// <summary>
			/// Also not an override, so it is reachable only through a DCRCake16.ItemMap reference.
			/// </summary>
			public Assemblies.Pavilion01.Decoration.ReceiverItem.State defaultState { get {  return _defaultState; } }

      public override Vector2  position { get { 
        // All four Items values match, so every slot returns its stored point and the 185 shift is
        // not reached. Only a new Items member would take the shifted branch.
        if (_itemType == Items.Item1 ||_itemType == Items.Item2 || _itemType == Items.Item3 || _itemType == Items.Item4) {
          return _position;
        } else {
          return new Vector2(_position.x, _position.y - 185f); 
        }
      } }

      public override string spriteSheetName { get { return "Pavilion01/Decoration/Cake16/Parts01"; } }
      /// <summary>
      /// _index is not used in the name, so each slot's image depends only on its type.
      /// </summary>
      public override    string imageName    { get { return "decoration_" + _itemType.ToString().ToLower(); } }
    }
  }
}
