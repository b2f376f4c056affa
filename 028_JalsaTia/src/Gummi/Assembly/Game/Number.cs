/*
 * Shows one digit. Start names the object after Index and picks the sprite at that position, so
 * Index must be set before Start and must be a valid position in Sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Gummi.Assembly.Game
{
    public class Number : MonoBehaviour
    {
        [SerializeField] private List<Sprite> sprites;
        public List<Sprite> Sprites
        {
            get
            {
                return sprites;
            }
        }

        public int Index { get; set; }

        // Unity

        void Start()
        {
            name = Index.ToString();
            GetComponent<Image>().sprite = Sprites[Index];
        }

        void Update()
        {

        }
    }
}
