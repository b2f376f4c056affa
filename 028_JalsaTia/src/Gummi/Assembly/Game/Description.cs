/*
 * Builds a NumberArea child showing the stage's best move count. It also drives a ShowAndHide
 * animation, and its Hide step marks the game as starting and hides the BlockingMask object.
 */
using UnityEngine;
using UnityModule;
using JalsaTia.Gummi.Manager;
using AccessorUtility;

// ============================
// 「NumberArea」をビルドして生成するクラス。
// ============================
namespace JalsaTia.Gummi.Assembly.Game
{
	public class Description : MonoBehaviour, IAnimatorAccessor
	{
		const string ANIMATOR_TRIGGER_NAME_SHOW_AND_HIDE = "ShowAndHide";

		[SerializeField]
		GameObject prefabNumberArea;

		public void Build()
		{
			// Any existing NumberArea is destroyed first, so a rebuild does not stack a second
			// one.
			if (gameObject.GetComponentInChildren<NumberArea>() != null) { Destroy(gameObject.GetComponentInChildren<NumberArea>().gameObject); }
			var numberArea = Instantiate(prefabNumberArea, transform).GetComponent<NumberArea>();
			numberArea.BestMoveCount = Singleton<Manager.Game>.Instance.Stage.BestMovesCount;
		}

		void Start()
		{
			Singleton<Manager.Game>.Instance.Description = this;
		}

		public void ShowAndHide()
		{
			this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW_AND_HIDE);
		}

		void Hide()
		{
			Root.Instance.StartingGame = true;
			// The mask is looked up by object name, so an active object named exactly BlockingMask
			// must exist or Find returns null.
			GameObject.Find("BlockingMask").GetComponent<Animator>().SetTrigger("Hide");
		}
	}
}
