/*
 * Four place codes; ToString returns each lowercase name unchanged.
 */
namespace JalsaTia.Torralia.Application.Enumerate
{
    public enum AdvertisePlaceCode
    {
        torralia_title,
        torralia_title_movie,
        torralia_select_stage,
        torralia_finish,
    }
}
