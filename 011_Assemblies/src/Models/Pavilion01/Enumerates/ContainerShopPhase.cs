namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// パッケージ購入フェイズ
    /// </summary>
    public enum ContainerShopPhase
    {
        /// <summary>
        /// The purchase phases go in order: reserve, then receipt, with before and after each,
        /// values 1 to 4.
        /// </summary>
        ReserveBefore = 1,          //リザーブ処理前
        ReserveAfter,               //リザーブ処理後
        ReceiveBefore,              //レシート発行処理を行う直前
        ReceiveAfter,               //レシート発行処理を行った直後
    }
}
