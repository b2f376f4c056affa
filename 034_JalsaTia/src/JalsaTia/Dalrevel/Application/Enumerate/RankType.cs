namespace JalsaTia.Dalrevel.Application.Enumerate
{
    /// <summary>
    /// Ranks in the order they are reached, from apprentice at the start through the numbered ranks
    /// to master.
    /// </summary>
    public enum RankType
    {
        Apprentice, //見習い
        Rank10,     //兵長
        Rank9,      //伍長
        Rank8,      //軍曹
        Rank7,      //曹長
        Rank6,      //准尉
        Rank5,      //少尉
        Rank4,      //中尉
        Rank3,      //大尉
        Rank2,      //少佐
        Rank1,      //中佐
        Rank0,      //大佐
        Master      //クシカツ料理人
    }
}
