using System;
using UnityEngine;

namespace JalsaTia.Common.Banner.Model
{
    /// <summary>
    /// バナークラス。
    /// </summary>
    [Serializable]
    public class Banner
    {
        /// <summary>
        /// Image URLのJSON用の変数。
        /// </summary>
        [SerializeField]
        private string image_url;
        /// <summary>
        /// Icon URLのJSON用の変数。
        /// </summary>
        [SerializeField]
        private string icon_url;
        /// <summary>
        /// 有効期限日のJSON用の変数。
        /// </summary>
        [SerializeField]
        private string enabled_at;
        /// <summary>
        /// 無効期限日のJSON用の変数。
        /// </summary>
        [SerializeField]
        private string expired_at;
        /// <summary>
        /// 場所の名前のJSON用の変数。
        /// </summary>
        [SerializeField]
        private string place_code;
        /// <summary>
        /// リダイレクトURLのJSON用の変数。
        /// </summary>
        [SerializeField]
        private string redirect_url;
        /// <summary>
        /// 回数のJSON用の変数。
        /// </summary>
        [SerializeField]
        private int interval;

        /// <summary>
        /// Image URLプロパティ。
        /// </summary>
        /// <returns>Image URL</returns>
        public string ImageURL { get => image_url; set => image_url = value; }
        /// <summary>
        /// Icon URLプロパティ。
        /// </summary>
        /// <returns>Icon URL</returns>
        public string IconURL { get => icon_url; set => icon_url = value; }
        /// <summary>
        /// 有効期限日プロパティ。
        /// </summary>
        /// <returns>有効期限日</returns>
        public string EnabledAt { get => enabled_at; set => enabled_at = value; }
        /// <summary>
        /// 無効期限日プロパティ。
        /// </summary>
        /// <returns>無効期限日</returns>
        public string ExpiredAt { get => expired_at; set => expired_at = value; }
        /// <summary>
        /// 場所の名前プロパティ。
        /// </summary>
        /// <returns>場所の名前</returns>
        public string PlaceCode { get => place_code; set => place_code = value; }
        /// <summary>
        /// リダイレクトURLプロパティ。
        /// </summary>
        /// <returns>リダイレクトURL</returns>        
        public string RedirectURL { get => redirect_url; set => redirect_url = value; }
        /// <summary>
        /// 回数プロパティ。
        /// </summary>
        /// <returns>回数</returns>        
        public int Interval { get => interval; set => interval = value; }
    }
}
