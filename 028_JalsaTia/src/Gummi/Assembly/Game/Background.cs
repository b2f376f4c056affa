/*
 * Sets the RawImage texture once on Start from the selected package's level code, so the
 * serialized textures list needs at least two entries.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace JalsaTia.Gummi.Assembly.Game {
    public class Background : MonoBehaviour {

        [SerializeField]
        List<Texture> textures;
        public List<Texture> Textures { get { return textures; } }

        void Start() {
            // Easy and Normal share the first texture, and Hard and VeryHard share the second. Any
            // other level code leaves the RawImage's current texture in place.
            switch (Model.Manager.Instance.SelectedPackage.LevelCode) {
            case Model.LevelCode.Easy:
            case Model.LevelCode.Normal: {
                GetComponent<RawImage>().texture = Textures[0];
                break;
            }
            case Model.LevelCode.Hard:
            case Model.LevelCode.VeryHard: {
                GetComponent<RawImage>().texture = Textures[1];
                break;
            }
            }
        }

        void Update() {
        }
    }
}
