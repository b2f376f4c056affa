using CAFU.Core.Domain.Model;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Domain.Model
{
    /// <summary>
    /// <see cref="IMakeStatusModel"/>クラスのインターフェイス
    /// </summary>
    public interface IMakeStatusModel : IModel
    {
        /// <summary>
        /// 化粧をメイクボックスの種類で指定して
        /// 済みの状態にしてくれるメソッド
        /// </summary>
        /// <param name="makeType">化粧の種類</param>
        void Maked(MakeType makeType);

        /// <summary>
        /// メイクした箇所の数を取得できるメソッド
        /// </summary>
        /// <returns>メイク箇所</returns>
        int GetMakedPlaces();
    }
}
