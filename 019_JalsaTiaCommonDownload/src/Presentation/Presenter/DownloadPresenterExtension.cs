using JalsaTia.Common.Dialog.Presentation.Presenter;

namespace JalsaTia.Common.Download.Presentation.Presenter {
    public static class DownloadPresenterExtension {
        /// <summary>
        /// However the dialog closes, CloseErrorDialog is reported, so the download screen is dismissed.
        /// </summary>
        public static void ShowErrorDialog ( this DownloadPresenter presenter ) {
            presenter.OpenDialog("ダウンロードエラー", "通信環境の良い場所で再度お試しください。", () => true, presenter.CloseErrorDialog);
        }
    }
}
