using System.Linq;
using BikeraceWP.common;
namespace BikeraceWP.engine.physics
{
    /// <summary>
    /// Damped spring between two bodies, with stiffness k, damping c and rest length
    /// distEquilibrium.
    /// </summary>
    public class SpringShockAbsorber
    {
        private float k;
        private float c;
        private float distEquilibrium;

        // Auxiliar variable to avoid reallocation
        private Vector2D auxDeltaPos = new Vector2D();
        private Vector2D auxDeltaPos_Eq = new Vector2D();
        private Vector2D auxDeltaPos_DiffEq = new Vector2D();

        private Vector2D auxDeltaVel = new Vector2D();

        private Vector2D auxForceK = new Vector2D();
        private Vector2D auxForceC = new Vector2D();
        private Vector2D auxForce = new Vector2D();

        private Vector2D auxProjection = new Vector2D();

        public SpringShockAbsorber(float k, float c, float distEquilibrium)
        {
            this.k = k;
            this.c = c;
            this.distEquilibrium = distEquilibrium;
        }

        private Vector2D calculateForce(Body b1, Body b2)
        {
            // Calculate displacement from equilibrium
            this.auxDeltaPos.set(b2.position).sub(b1.position);
            // Coincident bodies give magnitude 0 and a NaN or infinite force. Example: rest length
            // 1 at distance 2 gives norm 0.5, so the stretch is half the separation.
            float norm = this.distEquilibrium / this.auxDeltaPos.magnitude();
            this.auxDeltaPos_Eq.set(this.auxDeltaPos).mult(norm);
            this.auxDeltaPos_DiffEq.set(this.auxDeltaPos).sub(this.auxDeltaPos_Eq);

            // Spring force is: Fk = -k * DeltaX
            this.auxForceK.set(this.auxDeltaPos_DiffEq).mult(-1 * this.k);

            // Calculate Relative Velocity
            this.auxDeltaVel.set(b2.velocity).sub(b1.velocity).projection_MemoryOptimized(this.auxDeltaPos, auxProjection);


            // Damping force is: Fc = -c * v
            this.auxForceC.set(this.auxDeltaVel.projection_MemoryOptimized(this.auxDeltaPos, auxProjection)).mult(-1 * this.c);

            // Generate Total Force
            this.auxForce.set(this.auxForceK).add(this.auxForceC);

            // Returns a shared buffer that the next call overwrites; copy it before calling again.
            return this.auxForce;
        }

        public float apply(Body b1, Body b2, float dt)
        {

            // Apply the equal but opposite force
            this.auxForce.set(this.calculateForce(b1, b2));
            // Force acts on b2 and its negation on b1. The reported magnitude is the same either
            // way.
            b2.applyForce(this.auxForce, dt);
            this.auxForce.mult(-1.0f);
            b1.applyForce(this.auxForce, dt);

            return this.auxForce.magnitude();
        }

        // Apply the force only on mobileBody, along the normal of fixedBody
        public float apply(Body mobileBody, Body fixedBody, Vector2D fixedBodyNormal, float dt)
        {
            // Calculate Spring Forces
            this.auxForce.set(this.calculateForce(mobileBody, fixedBody));

            // Force module
            float forceModule = this.auxForce.magnitude();

            // Calculate the projection of the force on the normal of fixedBody, reversed
            this.auxForce.projection_MemoryOptimized(fixedBodyNormal, auxProjection).mult(-1.0f);

            // Apply the force on mobile body
            mobileBody.applyForce(this.auxForce, dt);
            // Returns the unprojected force size even though only the normal component is applied.
            return forceModule;
        }
    }
}
