/*
 * Places a card gummi vertically in its tube on Start at Y times 58, so slot 2 sits at 116; X only
 * records the tube index.
 */
using UnityEngine;
using UnityEngine.UI;
using AccessorUtility;

namespace JalsaTia.Gummi.Assembly.Game.Card {
    public class Gummi : MonoBehaviour, IRectTransformAccessor {

        int x;
        public int X { get { return x; } set { x = value; } }

        int y;
        public int Y { get { return y; } set { y = value; } }

        void Start() {
            this.RectTransform().anchoredPosition = new Vector2(0f, Y * 58f);
        }
    }
}
