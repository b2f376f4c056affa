namespace JalsaTia.Renbevia.Application.Enumerates
{
    public enum AnalyticsTriggerType
    {
        None,                       //指定なし
        Next,                       //次へボタン
        Pause,                      //一時停止ボタン
        Back,                       //前へボタン
        Skip,                       //スキップボタン
        Back_Android,               //Androidの戻るボタン
        Start,                      //開始ボタン
        Close,                      //閉じるボタン
        Parent,                     //保護者ボタン
        Mining,                     //採掘の参加ボタン
        Challenge,                  //挑戦の参加ボタン
    }
}
