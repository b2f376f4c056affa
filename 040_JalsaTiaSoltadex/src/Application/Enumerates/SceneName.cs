/*
 * Lists the scene names as an enum tagged with EnumSelectionEnable under the "SceneName" category,
 * with values counted from zero by position.
 */
using EnumSelectionTool;

namespace JalsaTia.Soltadex.Application.Enumerates
{
  [EnumSelectionEnable(Category = "SceneName")]
  public enum SceneName
  {
    /// <summary>
    /// No member has an explicit value, so inserting or reordering one changes the number of every
    /// member after it.
    /// </summary>
    Prototype_DebugMenu,
    Prototype_StampNote,
    Prototype_BloodVessel,
    Prototype_Intestine,
    Prototype_Interview,
    Prototype_Reward,
    Stamp_Reward3,
    Title,
    Stamp_Reward1,
    Title_Parents,
    Menu,
    CharacterWear_Complete,
    StampNote,
    Exam,
    Stamp_Reward2,
    BloodVessel,
    Intestine_Tutorial,
    ExamComplete,
    Message,
    GameSelect,
    Injection,
    BloodVessel_Tutorial,
    Exam_Auscultation,
    Stamp,
    CharacterWear,
    Result,
    StampNote_Reward,
    CharacterSelect,
    Finish,
    Intestine
  }
}
