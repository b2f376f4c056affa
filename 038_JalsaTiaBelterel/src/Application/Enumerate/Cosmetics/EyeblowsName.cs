/*
 * Eyebrow makeup choices nested in Cosmetics; Default holds the zero value, so an unset field
 * reads Default, and Type_01 to Type_12 follow as 1 to 12.
 */
namespace JalsaTia.Belterel.Application.Enumerate { public static partial class Cosmetics
{
    /// <summary>
    /// 眉の種類
    /// </summary>
    public enum EyeblowsName
    {
        // デフォルトはパス
        Default,
        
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
        
        Type_12
    }
} }
