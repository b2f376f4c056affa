/*
 * Sticker choices nested in Cosmetics and read through IStickerModel.Name; thirty-six members,
 * Type_01 to Type_36.
 */
namespace JalsaTia.Belterel.Application.Enumerate { public static partial class Cosmetics
{
    /// <summary>
    /// スティッカーの種類
    /// </summary>
    public enum StickersName
    {
        /// <summary>
        /// Unlike the other Cosmetics name enums there is no Default member, so Type_01 is the zero
        /// value and is what an unassigned StickersName field holds.
        /// </summary>
        Type_01,
        
        Type_02,
        
        Type_03,
        
        Type_04,
        
        Type_05,
        
        Type_06,
        
        Type_07,
        
        Type_08,
        
        Type_09,
        
        Type_10,
        
        Type_11,
        
        Type_12,
        
        Type_13,
        
        Type_14,
        
        Type_15,
        
        Type_16,
        
        Type_17,
        
        Type_18,
        
        Type_19,
        
        Type_20,
        
        Type_21,
        
        Type_22,
        
        Type_23,
        
        Type_24,
        
        Type_25,
        
        Type_26,
        
        Type_27,
        
        Type_28,
        
        Type_29,
        
        Type_30,
        
        Type_31,
        
        Type_32,
        
        Type_33,
        
        Type_34,
        
        Type_35,
        
        Type_36
    }
} }
