/*
 * Shows the stage's correct answer as gummies in three test tubes. Build clears each tube's
 * children. It then goes through four slots per tube, and for each non-empty flavor code it
 * instantiates PrefabGummi in that tube. The new gummi gets the sprite of the CardGummiList entry
 * with a matching FlavorCode, with the tube and slot stored as X and Y. Start registers the card
 * with the game manager.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityModule;
using System.Collections.Generic;
using JalsaTia.Gummi.Model;
using JalsaTia.Gummi.Manager;

namespace JalsaTia.Gummi.Assembly.Game.Card {
    public class Card : MonoBehaviour {

        [Serializable]
        public struct CardGummi {
            public string FlavorCode;
            public Sprite Sprite;
        }

        [SerializeField]
        GameObject prefabGummi;
        public GameObject PrefabGummi {
            get { return prefabGummi; }
            set { prefabGummi = value; }
        }

        [SerializeField]
        List<CardGummi> cardGummiList;
        public List<CardGummi> CardGummiList {
            get { return cardGummiList; }
            set { cardGummiList = value; }
        }

        [SerializeField]
        List<GameObject> testTubeList;
        public List<GameObject> TestTubeList {
            get { return testTubeList; }
            set { testTubeList = value; }
        }

        void Start() {
            Singleton<Manager.Game>.Instance.Card = this;
        }

        public void Build() {
            // Indexes tubes 0 to 2 and answer slots 0 to 3, so TestTubeList needs three entries
            // and CorrectAnswer at least a 3 by 4 shape.
            for (int i = 0; i < 3; i++) {
                for (int y = 0; y < TestTubeList[i].transform.childCount; y++) {
                    // Destroy is deferred to the end of the frame, so childCount does not shrink
                    // during this loop and every child is removed.
                    Destroy(TestTubeList[i].transform.GetChild(y).gameObject);
                }
                for (int z = 0; z < 4; z++) {
                    if (String.IsNullOrEmpty(Singleton<Manager.Game>.Instance.Stage.CorrectAnswer[i, z])) { continue; }
                    var flavorCode = Singleton<Manager.Game>.Instance.Stage.CorrectAnswer[i, z];
                    var go = Instantiate(PrefabGummi, TestTubeList[i].transform);
                    // List.Find returns a default struct when no FlavorCode matches, and its
                    // Sprite is then null.
                    go.GetComponent<Image>().sprite = CardGummiList.Find(x => x.FlavorCode == flavorCode).Sprite;
                    var gummi = go.GetComponent<Gummi>();
                    gummi.X = i;
                    gummi.Y = z;
                }
            }
        }
    }
}
