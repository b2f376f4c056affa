/*
 * Groups the two title logo parts under one rect and creates them in Perform. Show starts the main
 * logo's move at once and the sub logo 1.5 s later. That delay equals the main logo's 1.5 s move,
 * so the second part starts as the first settles.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion02.Title
{
    public class Logo : Rect
    {
        LogoMain logoMain;
        LogoSub logoSub;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            logoMain = Instantiate<LogoMain>();
            logoSub = Instantiate<LogoSub>();
        }

        public void Show()
        {
            sequence.Init("ShowLogo", false).Add(() =>
            {
                logoMain.Show();
            }).
            Wait(1.5f).Add(() =>
            {
                logoSub.Show();
            }).
            Run();
        }
    }
}
