using CAFU.Core.Domain.Model;

namespace JalsaTia.PribeTia.Domain.Model
{
	/// <summary>
	/// Plain holder for the two scores; nothing here keeps them in range.
	/// </summary>
	public class ScoreModel : IScoreModel
	{
		/// <summary>
		/// うどんの判定
		/// </summary>
		public int UdonScore { get; set; }
		/// <summary>
		/// ネギカットの判定
		/// </summary>
		public int NegiScore { get; set; }
	}
}
