/*
 * Spawns one prefab instance under this object for each gummi model in the current stage, and
 * keeps the Game manager's GummiList matching them. Start registers this component with the Game
 * singleton. Build clears the old children and refills a fresh list in the stage's order.
 */
using System.Linq;
using UnityEngine;
using JalsaTia.Gummi.Manager;
using JalsaTia.Gummi.Model;

namespace JalsaTia.Gummi.Assembly.Game
{
    public class Gummis : MonoBehaviour
    {
        // UnityEditor

        [SerializeField] private GameObject prefabGummi;
        public GameObject PrefabGummi
        {
            get
            {
                return prefabGummi;
            }

            set
            {
                prefabGummi = value;
            }
        }

        // Unity

        void Start()
        {
            UnityModule.Singleton<Manager.Game>.Instance.Gummis = this;
        }

        // Other

        public void Build()
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed while this
            // loop runs. The old children remain beside the new ones until the frame ends.
            for(int i=0; i<transform.childCount; i++)
            {
                Destroy(transform.GetChild(i).gameObject);
            }

            UnityModule.Singleton<Manager.Game>.Instance.GummiList = new System.Collections.Generic.List<Gummi.Gummi>();
            foreach(var _ in UnityModule.Singleton<Manager.Game>.Instance.Stage.GummiList.Select((x,i)=>new {gummi = x, index = i}))
            {
                var gameObject_Gummi = Instantiate(prefabGummi, transform);
                gameObject_Gummi.name = string.Format("gummi_{0}", _.gummi.FlavorCode);

                Gummi.Gummi gummi_Comp = gameObject_Gummi.GetComponent<Gummi.Gummi>();
                gummi_Comp.ModelGummi = _.gummi;

                UnityModule.Singleton<Manager.Game>.Instance.GummiList.Add(gummi_Comp);
            }
        }
    }
}
