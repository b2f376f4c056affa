/*
 * Wraps a float angle in a degree or radian subtype, built by the Degree and Radian factories;
 * each subtype converts to the other unit with a single multiplication.
 */
namespace ZennoVik.Utilities
{
    public abstract class Angle
    {
        private float _theta = 0;
        public float theta
        {
            get { return this._theta; }
            set
            {
                if(this._theta != value )
                {
                    this._theta = value;
                }
            }
        }

        /// <summary>
        /// Degree(90) stores 90 as given; the angle is not normalized to any range.
        /// </summary>
        public static DegAngle Degree( float theta )
        {
            return new DegAngle( theta );
        }
        public static RadAngle Radian( float theta )
        {
            return new RadAngle( theta );
        }
        public abstract float ToDegree();
        public abstract float ToRadian();
    }

    public class DegAngle : Angle
    {
        public DegAngle( float theta )
        {
            this.theta = theta;
        }
        public override float ToDegree()
        {
            return this.theta;
        }
        public override float ToRadian()
        {
            // Degree(180).ToRadian() gives 180 times 0.01745329252, about 3.14159.
            return this.theta * 0.01745329252f;
        }
    }

    public class RadAngle : Angle
    {
        public RadAngle( float theta )
        {
            this.theta = theta;
        }
        public override float ToDegree()
        {
            // Radian(1).ToDegree() gives about 57.2958; the two factors multiply to about 1, so a
            // round trip matches to float precision.
            return this.theta * 57.2957795130f;
        }
        public override float ToRadian()
        {
            return this.theta;
        }
    }
}
