/*
 * Names every scene, grouped as prototypes, games, title and menu, tutorials, explanations,
 * results, ending scenes and the parent title. The EnumSelectionTool attribute tags the enum with
 * the category SceneName. Values are implicit, so inserting a member renumbers every later one.
 */
using EnumSelectionTool;

namespace JalsaTia.Norterel.Application
{
    [EnumSelectionEnable(Category = "SceneName")]
    public enum SceneName
    {
        Prototype_Title,
        Prototype_SoybeanScreening,
        Prototype_MaltCatch,
        Prototype_Centrifugation,

        SoybeanScreening,
        Centrifugation,
        MaltCatch,

        Title,
        Menu,

        SoybeanScreening_Tutorial,
        MaltCatch_Tutorial,
        Centrifugation_Tutorial,

        ExplainSoybeanScreening,
        ExplainMaltCatch,
        ExplainCentrifugation,

        ResultCentrifugation,
        ResultMaltCatch,

        Eat,
        Finish,

        Title_Parent
    }
}
