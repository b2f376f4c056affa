/*
 * Predicts a body's position after a given time when a single force push starts it moving, using
 * constant-acceleration motion.
 */
using UnityEngine;

namespace JalsaTia.Torvivan.Utility
{
    public class RigidbodyMovementCalculator
    {
        // https://answers.unity.com/questions/675737/trajectory-prediction-using-ballistics.html　参考
        public static Vector3 Force(Vector3 start, Vector3 force, float mass, Vector3 gravity, float gravityScale, float time)
        {
            // The force acts for one fixed step. With force.y 100, mass 2 and fixedDeltaTime 0.02,
            // velocityY is 1. A mass of 0 gives infinite or NaN components.
            var velocityX = (force.x / mass) * Time.fixedDeltaTime;
            var velocityY = (force.y / mass) * Time.fixedDeltaTime;
            var velocityZ = (force.z / mass) * Time.fixedDeltaTime;

            var accelerationX = gravity.x * 0.5F * gravityScale;
            var accelerationY = gravity.y * 0.5F * gravityScale;
	        var accelerationZ = gravity.z * 0.5F * gravityScale;
 
	        // Displacement is v·t + ½·g·scale·t². Continuing the example with gravity.y -9.81,
	        // scale 1 and time 1, moveY is 1 - 4.905 = -3.905.
	        var moveX = velocityX * time + accelerationX * Mathf.Pow(time, 2);
	        var moveY = velocityY * time + accelerationY * Mathf.Pow(time, 2);
	        var moveZ = velocityZ * time + accelerationZ * Mathf.Pow(time, 2);
 
	        return start + new Vector3(moveX, moveY, moveZ);
        }
    }
}
