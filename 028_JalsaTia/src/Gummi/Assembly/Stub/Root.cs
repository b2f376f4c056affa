/*
 * Holds scene-assigned sprite lists and two child objects, and exposes them through a static
 * Instance set in Awake. Gummis and Card are looked up lazily from their serialized GameObjects on
 * first access and then cached. A setter replaces the cache directly. Instance is null until Awake
 * has run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Gummi.Assembly.Stub  {

    /// <summary>
    /// パヴィリオン上のいろいろなことを行ったり、SerializeFieldのオブジェクトを管理するクラスです。
    /// </summary>
    public class Root : MonoBehaviour
    {
        /// <summary>
        /// rootインスタンス。
        /// </summary>
        private static Root instance;

        /// <summary>
        /// メイン画面のスプライトリスト.
        /// </summary>
        [SerializeField]
        private List<Sprite> mainSpriteList;
        /// <summary>
        /// カードのスプライトリスト.
        /// </summary>
        [SerializeField]
        private List<Sprite> cardSpriteList;
        /// <summary>
        /// Only the GameObject is serialized, and its Gummis component is fetched on demand.
        /// </summary>
        [SerializeField] private GameObject goGummis;
        private Gummis gummis;
        [SerializeField] private GameObject goCard;
        private Card card;

        /// <summary>
        /// Singletonインスタンス
        /// </summary>
        public static Root Instance => instance;

        /// <summary>
        /// メイン画面のスプライトリスト。
        /// </summary>
        public List<Sprite> MainSpriteList { get => mainSpriteList; set => mainSpriteList = value; }
        /// <summary>
        /// カードのスプライトリスト。
        /// </summary>
        public List<Sprite> CardSpriteList { get => cardSpriteList; set => cardSpriteList = value; }

        public Gummis Gummis
        {
            get
            {
                // If goGummis has no Gummis component, GetComponent returns null, so the lookup
                // repeats on every get.
                if (gummis == null)
                {
                    gummis = goGummis.GetComponent<Gummis>();
                }
                return this.gummis;
            }
            // Setting null makes the next get resolve again from goGummis.
            set => this.gummis = value;
        }

        public Card Card
        {
            get
            {
                if (card == null)
                {
                    // Same lazy lookup as Gummis, against goCard.
                    card = goCard.GetComponent<Card>();
                }
                return this.card;
            }
            set => this.card = value;
        }

        /// <summary>
        /// ゲームオブジェクトの生成時に呼ばれます。
        /// </summary>
        /// <returns>なし</returns>
        /// <remarks> 
        /// シングルトンのインスタンスを作る。
        /// </remarks>
        void Awake()
        {
            // The last Root to run Awake becomes Instance.
            instance = this;
        }

        /// <summary>
        /// Start.
        /// </summary>
        void Start()
        {
        }
    }
}
