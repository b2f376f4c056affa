namespace JalsaTia.Solbevio.Presentation.View.Finish
{
    public partial class Controller
    {
        /// <summary>
        /// A tap on the finish screen's banner: nothing more happens in the pavilion.
        /// </summary>
        private void OnBannerClick()
        {
        }
    }
}
