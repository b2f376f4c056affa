/*
 * Enumerates scene names, tagged by the EnumSelectionEnable attribute under the category
 * SceneName.
 */
using EnumSelectionTool;

namespace JalsaTia.Solbevio.Application.Enumerates
{
    /// <summary>
    /// シーン名管理
    /// </summary>
    [EnumSelectionEnable(Category = "SceneName")]
    public enum SceneName
    {
        /// <summary>
        /// Values are implicit from 0, so inserting a member shifts every later number. For
        /// example, Title is currently 16, and any integer stored elsewhere would then name a
        /// different scene.
        /// </summary>
        Prototype_Title,
        Prototype_PlayerSelect,
        Prototype_CharacterSelect,
        Prototype_Map,
        Prototype_Map_Dice,
        Prototype_Shop1Button,
        Prototype_Shop3Button,
        Prototype_FakerFree,
        Prototype_FakerPay,
        Prototype_Map_GoodMoney,
        Prototype_Map_GoodItem,
        Prototype_Map_BadMoney,
        Prototype_Map_BadItem,
        Prototype_Map_BadRest,
        Prototype_Map_BadBack,
        Prototype_Grading,
        /// <summary>
        /// The Prototype_ block ends above. These names mostly repeat it without the prefix, plus
        /// extras such as Title_Parents, Map_Tutorial, Map_Turn, Finish, Map_Ceatec and Map_Debug.
        /// </summary>
        Title,
        Title_Parents,
        PlayerSelect,
        CharacterSelect,
        Map,
        Map_Tutorial,
        Map_Turn,
        Map_Dice,
        Shop1Button,
        Shop3Button,
        FakerFree,
        FakerPay,
        Map_GoodMoney,
        Map_GoodItem,
        Map_BadMoney,
        Map_BadItem,
        Map_BadRest,
        Map_BadBack,
        Grading,
        Finish,
        Map_Ceatec,
        Map_Debug,
    }
}
