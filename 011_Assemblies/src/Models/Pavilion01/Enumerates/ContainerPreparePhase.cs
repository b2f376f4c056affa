namespace Models.Pavilion01.Enumerates
{
    /// <summary>
    /// 器の調理フェイズ
    /// </summary>
    public enum ContainerPreparePhase
    {
        /// <summary>
        /// The values count on from 1: Finish is 30, ApplePie_01 is 31, Transition is 58 and
        /// PourResourceRelease is 78. Any insertion renumbers everything below it, so saved or
        /// compared integer phases must be kept in step.
        /// </summary>
        Start = 1,                      //スタート
        Description,                    //説明
        DropStart,                      //材料入れ開始時
        DropBefore,                     //材料入れ前
        Drop,                           //材料入れ中
        DropAfter,                      //材料入れ後
        DropFinish,                     //材料入れ終了時
        StirStart,                      //混ぜ開始時
        /// <summary>
        /// The three StirBefore variants sit between StirStart and Stir, so code that walks phases
        /// by value passes through all three.
        /// </summary>
        StirBeforeByWhisk,              //混ぜ前(共通) 泡だて器の固定タッチ
        StirBeforeByPalletWithGuide,    //混ぜ前(共通) フライ返しの目印タッチ
        StirBeforeByPalletWithCheer,    //混ぜ前(共通) フライ返しの応援タッチ
        Stir,                           //混ぜ中
        StirAfter,                      //混ぜ後
        StirFinish,                     //混ぜ終了時
        TastePutStart,                  //味入れ開始時
        TastePutBefore,                 //味入れ前
        TastePut,                       //味入れ中
        TastePutAfter,                  //味入れ後
        TastePutFinish,                 //味入れ終了時
        TasteStirStart,                 //味混ぜ開始時
        TasteStirBefore,                //味混ぜ前
        TasteStir,                      //味混ぜ中
        TasteStirAfter,                 //味混ぜ後
        TasteStirFinish,                //味混ぜ終了時
        PourStart,                      //注ぎ開始時
        PourBefore,                     //注ぎ前
        Pour,                           //注ぎ中
        PourAfter,                      //注ぎ後
        PourFinish,                     //注ぎ終了時
        Finish,                         //終了時
        /// <summary>
        /// The ApplePie members follow Finish, so a check such as phase &lt;= Finish leaves them
        /// out.
        /// </summary>
        ApplePie_01, //ぱいちゃん①
        ApplePie_02, //生クリーム①
        ApplePie_02_WaitForEvent, //生クリーム①
        ApplePie_03, //ナレーション②
        ApplePie_04and05, //フォーク③④
        ApplePie_06_WaitForEvent, //さしすせそ⑤-1
        ApplePie_06_Looping, //さしすせそ⑤-2
        ApplePie_07, //生クリーム⑥
        ApplePie_07_WaitForEvent, //生クリーム⑥
        ApplePie_08, //ナレーション⑦
        ApplePie_09, //リンゴ⑧
        ApplePie_09_WaitForEvent, //リンゴ⑧
        ApplePie_10and11and12, //ナレーション⑨⑩⑪
        ApplePie_13, //ナレーション⑫
        ApplePie_14, //焼きましょう⑬
        ApplePie_14_WaitForEvent, //焼きましょう⑬
        ApplePie_15, //ナレーション⑭-1
        ApplePie_15_WaitForEvent, //ナレーション⑭-1
        ApplePie_16, //リンゴ④-2
        ApplePie_16_WaitForEvent, //リンゴ④-2
        ApplePie_17, //ナレーション⑮-1
        ApplePie_18, //生クリーム⑯
        ApplePie_18_WaitForEvent, //生クリーム⑯
        ApplePie_19, //ナレーション⑰
        ApplePie_19_WaitForEvent, //ナレーション⑰
        ApplePie_19_Animation, //ナレーション⑰
        ApplePie_20, //リンゴ⑱
        /// <summary>
        /// From here on the members are resource load and unload steps rather than cooking steps.
        /// </summary>
        Transition, //Assetbundleのダウンロード
        /// <summary>
        /// Each Ready member comes directly before its Release partner, one value apart.
        /// </summary>
        CommonResourceReady,            //共通リソースロード
        CommonResourceRelease,          //共通リソースアンロード
        IngredientIconResourceReady,    //材料アイコンリソースロード
        IngredientIconResourceRelease,  //材料アイコンリソースアンロード
        BowlResourceReady,              //ほる使用リソースロード
        BowlResourceRelease,            //ほる使用リソースアンロード
        PanResourceReady,               //フライパン使用リソースロード
        PanResourceRelease,             //フライパン使用リソースアンロード
        DescriptionResourceReady,       //説明リソースロード
        DescriptionResourceRelease,     //説明リソースアンロード
        DropResourceReady,              //材料入れフェイズのリソースロード
        DropResourceRelease,            //材料入れフェイズのリソースアンロード
        StirResourceReady,              //かき混ぜフェイズのリソースロード
        StirResourceRelease,            //かき混ぜフェイズのリソースアンロード
        StirCurrentResourceReady,       //かき混ぜフェイズのリソースロード
        StirCurrentResourceRelease,     //かき混ぜフェイズのリソースアンロード
        TasteResourceReady,             //味入れフェイズのリソースロード
        TasteResourceRelease,           //味入れフェイズのリソースアンロード
        PourResourceReady,              //仕上げフェイズのリソースロード
        PourResourceRelease,            //仕上げフェイズのリソースアンロード
    }
}
