/*
 * Two kinds of work, miso and soy milk; Miso is zero and so the default.
 */
using EnumSelectionTool;

namespace JalsaTia.Norterel.Application
{
    // 仕事
    public enum WorkType
    {
        Miso,
        SoyMilk,
    }
}
