/*
 * Builds the best-move count from digit prefabs when the area starts, adding a tens digit only for
 * counts of ten or more.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Gummi.Assembly.Game
{
    public class NumberArea : MonoBehaviour
    {
        [SerializeField] private GameObject prefabNumber;
        public int BestMoveCount { get; set; }

        // Unity

        void Start()
        {
            // D2 pads to at least two characters, so 7 gives "07" and only a ones digit 7 is
            // spawned, while 12 gives a tens 1 and a ones 2.
            var text = String.Format("{0:D2}", BestMoveCount);
            if(10<=BestMoveCount)
            {
                var goTensDigit = Instantiate(prefabNumber, this.transform);
                Number tensDigit = goTensDigit.GetComponent<Number>();
                tensDigit.Index = int.Parse(text.Substring(0,1));
            }
            var goOnesDigit = Instantiate(prefabNumber, this.transform);
            Number onesDigit = goOnesDigit.GetComponent<Number>();
            onesDigit.Index = int.Parse(text.Substring(1,1));
        }

        void Update()
        {

        }
    }
}
