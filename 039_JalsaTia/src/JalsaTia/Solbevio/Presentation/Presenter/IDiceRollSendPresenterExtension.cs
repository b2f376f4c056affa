using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
	public static class IDiceRollSendPresenterExtension
	{
		/// <summary>
		/// Any value other than -1 replaces the rolled die value, so -1 is the only setting that
		/// keeps real rolls; the override is never range-checked or reset here.
		/// </summary>
		public static int ForceDiceNumber = -1;

		/// <summary>
		/// 画面遷移を伴うさいころの処理
		/// </summary>
		/// <param name="presenter"></param>
		/// <param name="sceneName">遷移先のシーン</param>
		public static void StartRollDice(this IPlayerDiceRollSendPresenter presenter, SceneName sceneName)
		{
			// さいころを振る
			var diceValue = Random.Range(1, 7);
			// デバッグコードでいじった時用のコード
			if (ForceDiceNumber != -1)
			{
				diceValue = ForceDiceNumber;
			}

			// The value is stored before the scene loads so the additively loaded dice scene and
			// the later DecidedNumber read the same roll.
			presenter.DiceValue = diceValue;

			// 3Dのさいころ画面に遷移する
			presenter.RoutingUseCase.LoadScene(sceneName.ToFullQualifiedName(), LoadSceneMode.Additive);
		}

		/// <summary>
		/// 画面遷移を伴わないさいころの処理
		/// </summary>
		/// <param name="presenter"></param>
		public static void DecidedNumber(this IPlayerDiceRollSendPresenter presenter)
		{
			var id = presenter.RoundTurnUseCase.Model.CurrentPlayerId;
			// Advance tells whether the goal is reached; the player's finish is then recorded with
			// the current round and turn.
			if (presenter.LinearMapUseCase.Advance(id, presenter.DiceValue))
			{
				var model = presenter.RoundTurnUseCase.Model;
				presenter.PlayerMapUseCase.Finish(id, model.Round.Value, model.Turn.Value);
			}
		}
	}
}
