/*
 * Groups the boy and girl staff images under one rect and creates both in Perform; Show starts
 * both slides at the same moment, so they enter from opposite sides together.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion02.Title
{
    public class Staff : Rect
    {
        StaffBoy staffBoy;
        StaffGirl staffGirl;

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

            staffBoy = Instantiate<StaffBoy>();
            staffGirl = Instantiate<StaffGirl>();
        }

        public void Show()
        {
            staffBoy.Show();
            staffGirl.Show();
        }
    }
}
