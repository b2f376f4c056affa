/*
 * Displays a single digit sprite chosen by Index, which must be set before Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Gummi.Assembly.Package

{
    public class Number : MonoBehaviour
    {
        [SerializeField]
        List<Sprite> sprites = null;
        public List<Sprite> Sprites
        {
            get
            {
                return sprites;
            }
        }

        public int Index { get; set; }


        // Use this for initialization
        void Start()
        {
            // The object is renamed to its digit, so Index 7 names it "7". Index must lie inside
            // the sprite list.
            name = Index.ToString();
            GetComponent<Image>().sprite = Sprites[Index];

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
