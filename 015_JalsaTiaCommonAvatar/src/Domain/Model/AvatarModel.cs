/*
 * A runtime avatar built from sprite models rather than GUID strings, with one field per body part
 * plus the hair color, the info and a set of faces. GetFace looks up the face for a given
 * expression type.
 */
using System.Linq;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;
using UnityEngine.UI;
using UnityEngine;
using JalsaTia.Common.Avatar.Utility;
using CAFU.Core.Domain.Model;
using CAFU.KVS.Service.Explorer;
using Newtonsoft.Json;

namespace JalsaTia.Common.Avatar.Domain.Model {
    /// <summary>
    /// アバターのモデル
    /// </summary>
    [System.Serializable]
    public class AvatarModel : IModel {
        public IAvatarInfoModel Info;   // アバター情報
        public SpriteModel Hair;
        public SpriteModel HairAccessory;
        public Color HairColor;
        public SpriteModel Body;
        public SpriteModel BodyClothes;
        public SpriteModel Arm;
        public SpriteModel ArmClothes;
        public SpriteModel ArmLeft;
        public SpriteModel ArmRight;
        public SpriteModel LegRight;
        public SpriteModel LegLeft;
        public SpriteModel Head;
        public SpriteModel Hip;
        /// <summary>
        /// Several faces can be held, each with its own FaceType, for GetFace to choose from.
        /// </summary>
        public FaceModel[] Faces;
        public SpriteModel FaceAccessory;

        /// <summary>
        /// 頭部を取得する
        /// </summary>
        /// <param name="type">顔タイプ</param>
        /// <returns>頭部</returns>
        public FaceModel GetFace(FaceType type) {
            // A missing face array returns null instead of throwing.
            if (Faces == null) return null;
            // When several faces share the type, the first in array order wins; no match also
            // gives null.
            return Faces.Where(it => it.FaceType == type).FirstOrDefault();
        }
    }
}
