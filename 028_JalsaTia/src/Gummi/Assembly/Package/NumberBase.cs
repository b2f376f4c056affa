/*
 * Creates a NumberArea child, passes it StarCount and plays the Show animation. StarCount must be
 * set before this Start runs. The NumberArea reads the value in its own later Start, after this
 * assignment.
 */
using UnityEngine;
using AccessorUtility;

namespace JalsaTia.Gummi.Assembly.Package
{
    public class NumberBase : MonoBehaviour, IAnimatorAccessor
    {
        [SerializeField]
        GameObject prefabNumberArea = null;
        public int StarCount { get; set; }


        //Animation　ここから
        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";

        // Use this for initialization
        void Start()
        {
            // Instantiate returns before the new object's Start runs, so StarCount is set in time
            // for NumberArea to use it.
            var numberArea = Instantiate(prefabNumberArea, transform).GetComponent<NumberArea>();
            numberArea.StarCount = StarCount;

            Show();
        }

        // Update is called once per frame
        void Update()
        {

        }

        private void Show()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }
    }
}
