/*
 * Shared behaviour for both shoe views, written as extension methods on IShoeKickable. KickShoe
 * applies the presenter's force and torque and publishes OnKicked, which starts each shoe's flight
 * loop. The per-frame helpers scroll the background, measure distance from the start line and
 * detect when the shoe has left the playable area.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoe;

namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{
    public static class IShoeKickableExtension
    {
        private const float CameraMaxOffset = 4.0f;

        public static void KickShoe(this IShoeKickable view, float power, float angle)
        {
            Vector2 rigidbodyForce = view.GetPresenter().GetRigidbodyForce(power, angle);
            float rigidBodyTorque = view.GetPresenter().GetRigidbodyTorque(power);

            // Force and torque go to the Rigidbody2D on the Shoe object, which is not necessarily
            // the component a caller serialized separately.
            view.Shoe.GetComponent<Rigidbody2D>().AddForce(rigidbodyForce);
            view.Shoe.GetComponent<Rigidbody2D>().AddTorque(rigidBodyTorque);

            view.FlySe.Play();

            // Publishing last means subscribers see the shoe after forces are applied and the
            // sound has started.
            view.GetPresenter().OnKicked.OnNext(view.ShoePlayerType);
        }

        private static void MoveBackground(this IShoeKickable view)
        {
            // Displayed distance divided by 10 and doubled, capped at 4. For example, 15 gives 3,
            // while 30 gives 6 and is clamped to 4.
            var backgroundOffset = Mathf.Min(view.GetPresenter().GetDisplayDistance(view.ShoePlayerType) / 10.0f * 2.0f, CameraMaxOffset);
            // Converts the world point at x = offset into the shoe effect's local space. Only a
            // positive local x scrolls the background.
            var distance = view.ShoeEffect.transform.InverseTransformPoint(new Vector3(backgroundOffset, 0.0f, 0.0f)).x;
            // Scrolling stops once the background's local x passes -6000.
            var backgroundMax = view.BackgroundTransform.localPosition.x < -6000.0f; //Modify it when adding background assets

            if (distance > 0.0f && !backgroundMax)
            {
                var beforePosition = view.BackgroundTransform.localPosition;
                var afterPosition = view.BackgroundTransform.localPosition;
                afterPosition.x -= distance;
                view.BackgroundTransform.localPosition = afterPosition;
            }
        }

        public static void SetDistance(this IShoeKickable view, PlayerType type)
        {
            // Horizontal world distance only, taken as an absolute value, so a shoe behind the
            // start line still gets a positive distance.
            view.GetPresenter().SetDistance(Mathf.Abs(view.StartLine.position.x - view.Shoe.transform.position.x), type);
        }

        public static void OnBeforeKick(this IShoeKickable view)
        {
            view.Shoe.SetActive(true);
            view.ShoeEffect.SetActive(true);
        }

        public static void OnUpdateWhileFly(this IShoeKickable view)
        {
            view.MoveBackground();
        }

        public static bool IsInvalidArea(this IShoeKickable view)
        {
            var x = view.Shoe.transform.position.x;
            var y = view.Shoe.transform.position.y;
            // Below -10 on either world axis counts as out of bounds; each shoe's flight loop then
            // forces a stop and zero distance.
            if (x < -10)
            {
                return true;
            }
            if (y < -10)
            {
                return true;
            }
            return false;
        }
    }
}
