/*
 * Holds one banner as JsonUtility deserializes it. The private fields carry the snake_case names
 * of the JSON keys, so renaming any of them breaks parsing, and read-only properties expose them
 * through IBannerEntity. URLs and dates stay raw strings here, and BannerTranslator turns them
 * into Uri and DateTime values.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Common.Advertise.Data.Entity
{
    /// <summary>
    /// Serializable together with SerializeField is what lets JsonUtility fill these private
    /// fields.
    /// </summary>
    [Serializable]
    public class BannerEntity : IBannerEntity
    {
        [SerializeField] private int id;
        [SerializeField] private string name;
        [SerializeField] private string image_url;
        [SerializeField] private string icon_url;
        [SerializeField] private string sound_url;
        [SerializeField] private string redirect_url;
        [SerializeField] private string enabled_at;
        [SerializeField] private string expired_at;
        [SerializeField] private string place_code;
        [SerializeField] private int interval;

        public int Id { get { return id; } }
        public string Name { get { return name; } }
        public string ImageURL { get { return image_url; } }
        public string IconURL { get { return icon_url; } }
        public string SoundURL { get { return sound_url; } }
        public string RedirectURL { get { return redirect_url; } }
        public string EnabledAt { get { return enabled_at; } }
        public string ExpiredAt { get { return expired_at; } }
        public string PlaceCode { get { return place_code; } }
        public int Interval { get { return interval; } }
    }
}
