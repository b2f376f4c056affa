namespace Models.Pavilion01.Enumerates
{
        /// <summary>
        /// 材料の種類
        /// </summary>
        public enum IngredientType
        {
            /// <summary>
            /// Unkwown is 0, so a missing or unset ingredient reads as this entry. Keep the name as
            /// spelled because it is part of the enum.
            /// </summary>
            Unkwown = 0,                    //エラー
            None = Unkwown,
            /// <summary>
            /// The values are explicit, so reordering the lines does not change any stored number.
            /// The combined entries 1 and 2 sit alongside single ones 12 to 14.
            /// </summary>
            BovineMilkAndButter = 1,        //牛乳・バター
            BovineMilkAndCream = 2,         //牛乳・生クリーム
            CocoaPowder = 3,                //ココア粉
            Egg = 4,                        //卵
            PumpkinPowder = 5,              //かぼちゃ粉
            PumpkinPaste = 6,               //かぼちゃペースト
            RiceFlour = 7,                  //米粉
            SoyMilk = 8,                    //豆乳
            SoyPowder = 9,                  //きな粉
            Sugar = 10,                     //砂糖
            WheatFlour = 11,                //小麦粉
            BovineMilk = 12,                //牛乳
            BovineCream = 13,               //生クリーム
            Butter = 14,                    //バター
        }
}
