/*
 * Holds a KickShoeMenu Difficulty, converted to its underlying int, in a public field that any
 * code can overwrite.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoeMenu;
using static JalsaTia.Torvivan.Domain.Enumerates.TimelineName;

namespace JalsaTia.Torvivan.Data.Entity
{
    /// <summary>
    /// 難易度エンティティ
    /// </summary>
	public class DifficultyEntity : IDifficultyEntity
    {
        public int Difficulty;

        public DifficultyEntity(Difficulty value)
        {
            // Stores the enum's numeric value, so readers must cast it back to Difficulty.
            Difficulty = (int) value;
        }
    }
}
