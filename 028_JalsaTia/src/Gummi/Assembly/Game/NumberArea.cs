using System;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Gummi.Assembly.Game
{
    /// <summary>
    /// Lays out the best move count as one or two digit objects.
    /// </summary>
    public class NumberArea : MonoBehaviour
    {
        [SerializeField] private GameObject prefabNumber;
        public int BestMoveCount { get; set; }

        // Unity

        void Start()
        {
            // D2 pads to at least two digits, so 7 gives "07" and 12 gives "12"; from 100 up only
            // the first two digits are shown.
            var text = String.Format("{0:D2}", BestMoveCount);
            // The tens digit is only added from 10 up, so 7 shows a single "7" rather than "07".
            if(10<=BestMoveCount)
            {
                var gameObject_Number = Instantiate(prefabNumber, this.transform);
                Number number = gameObject_Number.GetComponent<Number>();
                number.Index = int.Parse(text.Substring(0,1));
            }
            var gameObject_Number2 = Instantiate(prefabNumber, this.transform);
            Number number2 = gameObject_Number2.GetComponent<Number>();
            // The second character is always the ones digit while the value stays below 100.
            number2.Index = int.Parse(text.Substring(1,1));
        }

        void Update()
        {

        }
    }
}
