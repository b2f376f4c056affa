/*
 * Holds volume levels for BGM, SE and voice, plus named custom volumes, on a ScriptableObject
 * singleton from SettingAbstract. Custom volumes are two parallel lists in which the name at index
 * i belongs to the value at index i. volumeCustomMap is a separate private dictionary without
 * SerializeField, so it is not saved with the asset and starts empty on each load. Setters store
 * any float without clamping and call Apply only when the value or the collection reference
 * changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZennoVik.Settings
{
    /// <summary>
    /// 音量の設定.
    /// </summary>
    public class VolumeSetting : SettingAbstract<VolumeSetting>
    {
        // BGM音量.
        [SerializeField]
        private float _volumeBGM = 1.0f;

        // SE音量.
        [SerializeField]
        private float _volumeSE = 1.0f;

        // Voice音量.
        [SerializeField]
        private float _volumeVoice = 1.0f;

        // カスタム再生音量リスト.
        [SerializeField]
        private List<string> _volumeCustomNameList = new List<string>();


        // カスタム再生音量リスト.
        [SerializeField]
        private List<float> _volumeCustomValueList = new List<float>();

        // カスタム再生音量
        private Dictionary<string, float> _volumeCustomMap = new Dictionary<string, float>();


        // [BGM音量], プロパティ.
        public float volumeBGM {
            get { return _volumeBGM; }
            set {
                // Any float is accepted, including values above the 1.0 default or negative ones.
                if (_volumeBGM != value) {
                    _volumeBGM = value;
                    Apply();
                }
            }
        }

        // [SE音量], プロパティ.
        public float volumeSE {
            get { return _volumeSE; }
            set {
                if (_volumeSE != value) {
                    _volumeSE = value;
                    Apply();
                }
            }
        }

        // [Voice音量], プロパティ.
        public float volumeVoice {
            get { return _volumeVoice; }
            set {
                if (_volumeVoice != value) {
                    _volumeVoice = value;
                    Apply();
                }
            }
        }

        /// <summary>
        /// [カスタム再生音量リスト], プロパティ.
        /// </summary>
        /// <value>
        /// カスタム再生音量リスト.
        /// </value>
        public List<string> volumeCustomNameList {
            get { return _volumeCustomNameList; }
            set {
                // Reference check only: adding or removing names through the returned list changes
                // the data but does not call Apply.
                if (_volumeCustomNameList != value) {
                    _volumeCustomNameList = value;
                    Apply();
                }
            }
        }


        /// <summary>
        /// [カスタム再生音量], プロパティ.
        /// </summary>
        /// <value>
        /// カスタム再生音量.
        /// </value>
        public List<float> volumeCustomValueList {
            get { return _volumeCustomValueList; }
            set {
                if (_volumeCustomValueList != value) {
                    _volumeCustomValueList = value;
                    Apply();
                }
            }
        }

        /// <summary>
        /// [カスタム再生音量マップ], プロパティ.
        /// </summary>
        /// <value>
        /// カスタム再生音量マップ.
        /// </value>
        public Dictionary<string, float> volumeCustomMap {
            get { return _volumeCustomMap; }

            set {
                if (_volumeCustomMap != value) {
                    _volumeCustomMap = value;
                    Apply();
                }
            }
        }

        /// <summary>
        /// カスタム再生音量の削除
        /// </summary>
        /// <param name="index">Index.</param>
        public void RemoveVolumeCustom(int index)
        {
            // Removes the same position from both lists so names and values stay paired; for names
            // {"jingle","ui"} and values {0.5, 0.8}, index 0 leaves "ui" with 0.8. Apply is not
            // called, and volumeCustomMap is left as it is.
            volumeCustomNameList.RemoveAt(index);
            volumeCustomValueList.RemoveAt(index);
        }
    }
}
