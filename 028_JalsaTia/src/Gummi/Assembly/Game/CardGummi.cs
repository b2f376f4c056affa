/*
 * Maps ten lowercase flavor names to inspector-assigned sprites in Awake, and swaps this object's
 * Image sprite through SetFlavor.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace JalsaTia.Gummi.Assembly.Game {

	public  class CardGummi : MonoBehaviour {
		public Sprite Blue;

		public Sprite Brown;

		public Sprite Diamond;

		public Sprite Green;

		public Sprite Orange;

		public Sprite Pink;

		public Sprite Purple;

		public Sprite Red;

		public Sprite Vanilla;

		public Sprite Yellow;

		Dictionary<string, Sprite> flavors;

		void Awake() {
			// The map is built in Awake, so SetFlavor already works when other components call it
			// from their Start.
			flavors = new Dictionary<string, Sprite>();
			flavors.Add("blue",Blue);
			flavors.Add("brown",Brown);
			flavors.Add("diamond",Diamond);
			flavors.Add("green",Green);
			flavors.Add("orange",Orange);
			flavors.Add("pink",Pink);
			flavors.Add("purple",Purple);
			flavors.Add("red",Red);			
			flavors.Add("vanilla",Vanilla);
			flavors.Add("yellow",Yellow);
		}
		void Start () {
		}

		void Update () {

		}

		public void SetFlavor(string flavor){
			// An unknown name throws KeyNotFoundException, and keys are case-sensitive, so "Blue"
			// fails where "blue" works.
			this.GetComponent<Image>().sprite = flavors[flavor];

		}

	}
}
