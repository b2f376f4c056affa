/*
 * Groups timeline names by scene as nested enums inside a static class, so a name is written as,
 * for example, TimelineName.Game.Correct. IScoreUseCase imports this class statically and returns
 * TimelineName.Result from GetTimelineNameForScore.
 */
namespace JalsaTia.Torralia.Application.Enumerate { public static class TimelineName
{
    public enum Clear
    {
        Clear
    }

    public enum Game
    {
        Show,
        Show2,
        Clear,
        Question,
        Correct,
        CorrectSpecial,
        HideCorrectSpecial,
        Incorrect,
    }

    public enum GameTutorial
    {
        Show1,
        Show2,
        Hide,
    }

    public enum Introduction
    {
        Show,
    }

    public enum Menu
    {
        Show,
    }

    public enum Result
    {
        Result1,
        Result2,
        Result3,
        Result4,
    }

    public enum ResultRewardStamp
    {
        Stamp,
    }

    public enum SelectStage
    {
        ShowButtonAdvertise,
        ShowButtonBack,
        Show,
    }

    public enum Stamp
    {
        Show,
    }

    public enum StampList
    {
        Open,
        Close,
    }

    public enum Title
    {
        ShowButtonAdvertise,
        ShowButtonPavilion,
        ShowButtons,
        ShowCharacters
    }

    /// <summary>
    /// Finish, TitleParent, UnlockMenu and UnlockStage are empty, so their default value 0 matches
    /// no named constant.
    /// </summary>
    public enum Finish { }

    public enum TitleParent { }

    public enum UnlockMenu { }

    public enum UnlockStage { }
} }
