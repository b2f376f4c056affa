namespace JalsaTia.Soltadex.Application.Enumerates
{
    /// <summary>
    /// タイムライン名
    /// </summary>
    public static class TimelineName
    {
        /// <summary>
        /// 血管
        /// </summary>
        public enum BloodVessel
        {
            /// <summary>
            /// 表示
            /// </summary>
            Show,

            /// <summary>
            /// 血管クリア（方向矢印）
            /// </summary>
            Clear,

            /// <summary>
            /// 走る
            /// </summary>
            Rush,
        }

        /// <summary>
        /// 血管チュートリアル
        /// </summary>
        public enum BloodVesselTutorial
        {
            /// <summary>
            /// チュートリアル表示
            /// </summary>
            Show,

            /// <summary>
            /// チュートリアル非表示 - 血管にスワイプ方向へ直進する矢印を追加
            /// </summary>
            Hide,
        }

        /// <summary>
        /// キャラクター着替え
        /// </summary>
        public enum CharacterWear
        {
            /// <summary>
            /// キャラクター表示
            /// </summary>
            ShowCharacter,

            /// <summary>
            /// 着替え
            /// </summary>
            WearCloth,

            /// <summary>
            /// 聴診器
            /// </summary>
            WearStethoscope,
        }

        /// <summary>
        /// キャラクター着替え終了
        /// </summary>
        public enum CharacterWearComplete
        {
            /// <summary>
            /// 男の子クリア
            /// </summary>
            ClearBoy,

            /// <summary>
            /// 女の子クリア
            /// </summary>
            ClearGirl,

            BoyShow = ClearBoy,

            GirlShow = ClearGirl,
        }

        /// <summary>
        /// 問診
        /// </summary>
        public enum Exam
        {
            /// <summary>
            /// アイコンが小さくなるまでループ
            /// </summary>
            SpeakBoy1,

            /// <summary>
            /// アイコンが小さくなるまでループ
            /// </summary>
            SpeakGirl1,

            /// <summary>
            /// アイコンが小さくなるまでループ
            /// </summary>
            SpeakBoy2,

            /// <summary>
            /// アイコンが小さくなるまでループ
            /// </summary>
            SpeakGirl2,

            /// <summary>
            /// アイコンが小さくなるまでループ
            /// </summary>
            SpeakBoy3,

            /// <summary>
            /// アイコンが小さくなるまでループ
            /// </summary>
            SpeakGirl3,
        }

        /// <summary>
        /// 聴診器（問診）
        /// </summary>
        public enum ExamAuscultation
        {
            /// <summary>
            /// 表示
            /// </summary>
            Show,

            /// <summary>
            /// 左発見
            /// </summary>
            FindL,

            /// <summary>
            /// 中央発見
            /// </summary>
            FindM,

            /// <summary>
            /// 右発見
            /// </summary>
            FindR,

            /// <summary>
            /// 左ロスト
            /// </summary>
            LostL,

            /// <summary>
            /// 中央ロスト
            /// </summary>
            LostM,

            /// <summary>
            /// 右ロスト
            /// </summary>
            LostR,

            /// <summary>
            /// 男の子クリア
            /// </summary>
            ClearBoy,

            /// <summary>
            /// 女の子クリア
            /// </summary>
            ClearGirl,

            BoyShow = ClearBoy,

            GirlShow = ClearGirl,
        }

        /// <summary>
        /// 問診終了
        /// </summary>
        public enum ExamComplete
        {
            /// <summary>
            /// アイコンが小さくなり、ごほうびが出るまでループ
            /// </summary>
            SpeakBoy1,

            /// <summary>
            /// アイコンが小さくなり、ごほうびが出るまでループ
            /// </summary>
            SpeakGirl1,

            /// <summary>
            /// アイコンが小さくなり、ごほうびが出るまでループ
            /// </summary>
            SpeakBoy2,

            /// <summary>
            /// アイコンが小さくなり、ごほうびが出るまでループ
            /// </summary>
            SpeakGirl2,
        }

        /// <summary>
        /// ゲーム選択
        /// </summary>
        public enum GameSelect
        {
            /// <summary>
            /// 表示
            /// </summary>
            Show,
        }

        /// <summary>
        /// 注射
        /// </summary>
        public enum Injection
        {
            /// <summary>
            /// 表示
            /// </summary>
            Show,

            /// <summary>
            /// 注射
            /// </summary>
            Injection,

            /// <summary>
            /// クリア
            /// </summary>
            Clear,
        }

        /// <summary>
        /// 腸
        /// </summary>
        public enum Intestine
        {
            /// <summary>
            /// 表示 - チュートリアル
            /// </summary>
            Show,

            /// <summary>
            /// クリア - チュートリアル終了後のループ
            /// </summary>
            Clear,
        }

        /// <summary>
        /// 腸チュートリアル
        /// </summary>
        public enum IntestineTutorial
        {
            /// <summary>
            /// チュートリアル表示
            /// </summary>
            Show,

            /// <summary>
            /// チュートリアル非表示
            /// </summary>
            Hide,
        }

        /// <summary>
        /// 診療メニュー
        /// </summary>
        public enum Menu
        {
            /// <summary>
            /// メニュー表示
            /// </summary>
            Show,
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        public enum Message
        {
            /// <summary>
            /// メッセージ
            /// </summary>
            SoltadexMessage,
        }

        /// <summary>
        /// 結果画面
        /// </summary>
        public enum Result
        {
            /// <summary>
            /// 結果1以下
            /// </summary>
            Result1,

            /// <summary>
            /// 結果2以下
            /// </summary>
            Result2,

            /// <summary>
            /// 結果3
            /// </summary>
            Result3,
        }

        /// <summary>
        /// スタンプ
        /// </summary>
        public enum Stamp
        {
            /// <summary>
            /// スタンプ1表示
            /// </summary>
            ShowStamp1,

            /// <summary>
            /// スタンプ2表示
            /// </summary>
            ShowStamp2,

            /// <summary>
            /// スタンプ3表示
            /// </summary>
            ShowStamp3,

            /// <summary>
            /// スタンプ4表示
            /// </summary>
            ShowStamp4,

            /// <summary>
            /// スタンプ5表示
            /// </summary>
            ShowStamp5,
        }

        /// <summary>
        /// スタンプシールごほうび
        /// </summary>
        public enum StampNoteReward
        {
            /// <summary>
            /// ゴール1、ゴール2、ゴール3表示
            /// </summary>
            Show1,

            /// <summary>
            /// ゴール2・ゴール3表示
            /// </summary>
            Show2,

            /// <summary>
            /// ゴール3表示
            /// </summary>
            Show3,

            /// <summary>
            /// ゴール非表示
            /// </summary>
            Hide,
        }

        /// <summary>
        /// スタンプごほうび1
        /// </summary>
        public enum StampReward1
        {
            /// <summary>
            /// 物産品1
            /// </summary>
            Production1,

            /// <summary>
            /// 物産品5
            /// </summary>
            Production5,

            /// <summary>
            /// 物産品10
            /// </summary>
            Production10,

            /// <summary>
            /// シールだけ取る
            /// </summary>
            Get,

            /// <summary>
            /// シールクリア後のループ
            /// </summary>
            Clear,
        }

        /// <summary>
        /// スタンプごほうび2
        /// </summary>
        public enum StampReward2
        {
            /// <summary>
            /// 物産品11
            /// </summary>
            Production11,

            /// <summary>
            /// 物産品15
            /// </summary>
            Production15,

            /// <summary>
            /// 物産品20
            /// </summary>
            Production20,

            /// <summary>
            /// シールだけ取る
            /// </summary>
            Get,

            /// <summary>
            /// シールクリア後のループ
            /// </summary>
            Clear,
        }

        /// <summary>
        /// スタンプごほうび3
        /// </summary>
        public enum StampReward3
        {
            /// <summary>
            /// 物産品21
            /// </summary>
            Production21,

            /// <summary>
            /// 物産品25
            /// </summary>
            Production25,

            /// <summary>
            /// 物産品30
            /// </summary>
            Production30,

            /// <summary>
            /// シールだけ取る
            /// </summary>
            Get,

            /// <summary>
            /// シールクリア後のループ
            /// </summary>
            Clear,
        }

        /// <summary>
        /// トップ画面(親子版)
        /// </summary>
        public enum TitleParents
        {
            /// <summary>
            /// パーツが降ってくる
            /// </summary>
            Show,

            /// <summary>
            /// パーツの移動の停止
            /// </summary>
            Hide,
        }
    }
}
