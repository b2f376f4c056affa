namespace JalsaTia.PribeTia.Domain.UseCase
{
	using CAFU.Core.Domain.UseCase;

	/// <summary>
	/// The scores of one play, shared: play writes them and each result scene reads them.
	/// </summary>
	public interface IScoreUserCase : ISingletonUseCase
	{
		int GetUdonScore();

		void SetUdonScore(int score);

		int GetNegiScore();

		void SetNegiScore(int score);
	}
}
