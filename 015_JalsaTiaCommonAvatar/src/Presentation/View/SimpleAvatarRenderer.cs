/*
 * Copies the parts of an AvatarModel onto a fixed set of Unity UI Image slots that are assigned in
 * the inspector. Render is the only entry point, and any slot left unassigned is skipped, so a
 * prefab can wire only the layers its pose uses. The face sprite is chosen by expression type, and
 * the hair also takes the model's hair color as a tint.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Model;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Common.Avatar.Presentation.View
{
    /// <summary>
    /// アバターレンダラー
    /// </summary>
    public class SimpleAvatarRenderer : MonoBehaviour, IView {      
        // 各アバターパーツに対応したImage ※構造に特徴があるので備考を参照
        // 複数アーマチュア構造対応
        // body_2、hip_2が全ての動的座標の親
        // body_2の子にhairを持つ構造の場合 マスク3種(body_2、body_2-head_2、body_2-head_2-hair_2)
        // hipの子にlegを持つ構造の場合 マスク1種(hipは動的座標を持たない) ※実質本体から90度回転させ表示させるのが目的のマスク
        // body_2の子にarmを持つ構造の場合 マスク1種(body_2-arm)
        [SerializeField]
        public Image Face;
        [SerializeField]
        public Image Hair;
        [SerializeField]
        public Image HairAccessory;
        [SerializeField]
        public Image FaceAccessory;
        [SerializeField]
        public Image Body; // maskの動的座標の親...スライムの場合はbodyの子にheadを持つ構成にした
        [SerializeField]
        public Image BodyClothes;
        [SerializeField]
        public Image Arm;
        [SerializeField]
        public Image ArmClothes;
        [SerializeField]
        public Image ArmLeft;// 腕マスクの子(左腕)=side用
        [SerializeField]
        public Image ArmRight;// 腕マスクの子(右腕)= side用
        [SerializeField]
        public Image LegLeft;//mask（漏れ防止で腕と同じ祖先：＝動的座標にしている＝腕と同じマスク）の子=side用
        [SerializeField]
        public Image LegRight;// side用
        [SerializeField]
        public Image Head;// Bodyの子... skin-mushroomのみ
        [SerializeField]
        public Image Hip;// 動的座標としても使われるオブジェクト
        
        /// <summary>
        /// 描画する
        /// </summary>
        /// <param name="avatar"></param>
        /// <param name="faceType"></param>
        public void Render(AvatarModel avatar,FaceType faceType)
        {
            // If GetFace returns null, or a face without a sprite, the Image gets a null sprite
            // instead of throwing.
            if (Face != null) Face.sprite = avatar.GetFace(faceType)?.Sprite?.Sprite;
            if (Hair != null)
            {
                // The tint is set even when the model has no hair sprite, so a later sprite change
                // keeps the current color.
                Hair.color = avatar.HairColor;
                Hair.sprite = avatar.Hair?.Sprite;
            }
            if (HairAccessory != null)
            {
                HairAccessory.sprite = avatar.HairAccessory?.Sprite;
                // A UI Image with no sprite still draws a solid rectangle, so optional accessory
                // slots are hidden when the model has none.
                HairAccessory.enabled = HairAccessory.sprite != null;
            }
            // From here on, the slots only swap sprites and are never disabled, so a missing part
            // leaves an enabled Image with a null sprite.
            if (Body != null) Body.sprite = avatar.Body?.Sprite;
            if (BodyClothes != null) BodyClothes.sprite = avatar.BodyClothes?.Sprite;
            if (Arm != null) Arm.sprite = avatar.Arm?.Sprite;
            if (ArmClothes != null) ArmClothes.sprite = avatar.ArmClothes?.Sprite;
            if (ArmLeft != null) ArmLeft.sprite = avatar.ArmLeft?.Sprite;
            if (ArmRight != null) ArmRight.sprite = avatar.ArmRight?.Sprite;
            if (LegRight != null) LegRight.sprite = avatar.LegRight?.Sprite;
            if (LegLeft != null) LegLeft.sprite = avatar.LegLeft?.Sprite;
            if (Head != null) Head.sprite = avatar.Head?.Sprite;
            if (Hip != null)
            {
                Hip.sprite = avatar.Hip?.Sprite;
                // Hip follows the same show-only-when-present rule as the accessories.
                Hip.enabled = Hip.sprite != null;
            }
            if (FaceAccessory != null)
            {
                FaceAccessory.sprite = avatar.FaceAccessory?.Sprite;
                // Because enabled is recomputed on every call, a later Render with an accessory
                // shows the slot again.
                FaceAccessory.enabled = FaceAccessory.sprite != null;
            }
        }
    }
}
