/*
 * Reports whether the girl doctor applies, which is true only when the saved character value is
 * exactly 1.
 */
using JalsaTia.Soltadex.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public static class IDoctorRenderablePresenterExtension
    {
        public static bool NeedChangeToGirl(this IDoctorRenderablePresenter presenter)
{
    return PlayerPrefs.GetInt(Constants.SelectedCharacterSavePath) == 1;
}
    }
}
