namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
    using CAFU.Core.Presentation.View;
    using UnityEngine;

    /// <summary>
    /// ガイド説明文
    /// </summary>
    public class Guide : MonoBehaviour, IView
    {
    }
}
