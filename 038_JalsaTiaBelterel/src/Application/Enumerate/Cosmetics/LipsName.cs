/*
 * Lip makeup choices nested in Cosmetics; Default is zero and Type_01 to Type_09 take values 1 to
 * 9.
 */
namespace JalsaTia.Belterel.Application.Enumerate { public static partial class Cosmetics
{
    /// <summary>
    /// 唇の種類
    /// </summary>
    public enum LipsName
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
        
        Type_09
    }
} }
