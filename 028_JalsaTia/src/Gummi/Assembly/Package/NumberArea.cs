/*
 * Spawns Number children for StarCount: only a ones digit below 10, and a tens digit followed by a
 * ones digit from 10 up.
 */
using UnityEngine;

namespace JalsaTia.Gummi.Assembly.Package
{
    public class NumberArea : MonoBehaviour
    {
        [SerializeField]
        GameObject prefabNumber = null;
        public int StarCount { get; set; }

        // Use this for initialization
        void Start()
        {
            // The count is zero-padded to two characters. For 7 the text is "07", so only a ones
            // digit of 7 is spawned. For 12 the text is "12", so a 1 is spawned and then a 2.
            string starCount = string.Format("{0:D2}", StarCount);
            if (10 <= StarCount)
            {
                var tensDigit = Instantiate(prefabNumber, transform).GetComponent<Number>();
                tensDigit.Index = int.Parse(starCount.Substring(0, 1));
            }
            var onesDigit = Instantiate(prefabNumber, transform).GetComponent<Number>();
            onesDigit.Index = int.Parse(starCount.Substring(1, 1));
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
