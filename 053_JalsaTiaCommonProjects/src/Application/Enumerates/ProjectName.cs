namespace JalsaTia.Common.Projects.Application.Enumerates
{
    /// <summary>
    /// Every project the loader can open. Names must differ ignoring case: the loader and the Top
    /// menu look them up lower-cased. JalsaTia comes first, as default(ProjectName) stands for it.
    /// </summary>
    public enum ProjectName
    {
        JalsaTia,
        Top,
        ZennovikLauncherService,
        Common,
        Experimental,
        Plaza,
        Academy,
        Journey,
        Library,
        Museum,
        Observatory,
        BasePackage,
        Brinenex,
        Cafu,
        Common_PavilionMainMenuScene,
        FamiFami,
        Galrodex,
        HautsHotoMotto,
        JALSATIA_MAIN,
        Main,
        Main_TopDisplay,
        Menu,
        Pavilion,
        PavilionX,
        PretendPrefecture,
        PretendToTransfarmer,
        PribeTia,
        Title,
        TORRALIA_MAIN,
        Torvivan,
        ZENNOVIK_BABY_GIRLS,
        Norterel,
        Velnedex,
        Life,
        Soltadex,
        Dalrevel,
        Evreto,
        Belterel,
        Solbevio,
        SolraRio,
        SolnoNex,
        Elnotra,
        Torralia,
        Renbevia,
    }
}
