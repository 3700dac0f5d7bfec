/*
 * A point mass stepped with explicit Euler integration: forces and accelerations change velocity
 * over dt, and update then moves position by velocity and turns the rotation angle.
 */
using BikeraceWP.common;

namespace BikeraceWP.engine.physics
{
    public class Body
    {
        public float mass;
        public Vector2D position = new Vector2D();
        public Vector2D velocity = new Vector2D();
        public float rotationAngle;
        public float rotationalVelocity;

        private Vector2D auxAccel = new Vector2D();
        private Vector2D auxForce = new Vector2D();
        private Vector2D auxVel = new Vector2D();

        public Body(Vector2D position, Vector2D velocity, float mass, float rotationAngle, float rotationalVelocity)
        {
            this.position.set(position);
            this.velocity.set(velocity);
            this.mass = mass;
            this.rotationAngle = rotationAngle;
            this.rotationalVelocity = rotationalVelocity;
        }

        public void applyAcceleration(Vector2D acceleration, float dt)
        {
            // Velocity changes by acceleration times dt; for example (0, -10) over dt 0.02 adds
            // (0, -0.2).
            auxAccel.set(acceleration).mult(dt);
            this.velocity.add(this.auxAccel);
        }

        public void applyForce(Vector2D force, float dt)
        {
            this.auxForce.set(force).div(this.mass);
            this.applyAcceleration(this.auxForce, dt);
        }

        public void update(float dt)
        {
            auxVel.set(this.velocity).mult(dt);
            position.add(auxVel);

            this.rotationAngle += this.rotationalVelocity * dt;
            // The C# remainder keeps the dividend's sign, so the angle stays within (-360, 360):
            // 370 becomes 10 and -370 becomes -10.
            this.rotationAngle %= 360.0f;
        }
    }
}
