/*
 * Groups Body parts into one unit and tracks their mass-weighted centre of mass, its velocity, the
 * moment of inertia about it and the angular momentum about it. calculateCenterOfMass recomputes
 * all of these and refreshes each part's offset from the centre in cmParts; update, the getters
 * and rotate_calculateDeltaAlpha call it first. Rotation takes two calls:
 * rotate_calculateDeltaAlpha turns an angular momentum gap into an angular velocity change, and
 * rotate_useDeltaAlpha adds it to each part as tangential velocity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BikeraceWP.common;
namespace BikeraceWP.engine.physics
{
    public class ComposedBody
    {
        protected List<Body> bodyParts = new List<Body>();
        protected Vector2D cmPos = new Vector2D();
        protected Vector2D cmVel = new Vector2D();
        protected float cmInertia;
        protected float angularMomentum;
        protected Dictionary<Body, Vector2D> cmParts = new Dictionary<Body, Vector2D>();
        protected Vector2D auxVector = new Vector2D();

        public ComposedBody()
        {
        }

        public void addBodyPart(Body b)
        {
            this.bodyParts.Add(b);
            // Adding the same body twice lists it twice, so its mass counts twice, while both
            // entries share one offset vector.
            this.cmParts[b] = new Vector2D();
        }

        public void removeBodyPart(Body b)
        {
            this.bodyParts.Remove(b);
            this.cmParts.Remove(b);
        }

        public void calculateCenterOfMass()
        {
            this.cmPos.set(0.0f, 0.0f);
            this.cmVel.set(0.0f, 0.0f);
            float mTotal = 0.0f;
            int n = this.bodyParts.Count;


            for (int i = 0; i < n; i++)
            {
                Body b = this.bodyParts[i];

                // cm = (1/M) * sum( m_i * r_i )
                auxVector.set(b.position).mult(b.mass);
                this.cmPos.add(auxVector);

                // v_cm = (1/M) * sum( m_i * v_i )
                auxVector.set(b.velocity).mult(b.mass);
                this.cmVel.add(auxVector);

                // Total Mass
                mTotal += b.mass;
            }

            this.cmPos.div(mTotal);
            this.cmVel.div(mTotal);


            this.cmInertia = 0.0f;
            this.angularMomentum = 0.0f;

            for (int i = 0; i < n; i++)
            {
                Body b = this.bodyParts[i];
                Vector2D rcm = this.cmParts[b];

                // 'b' relative position from center of mass
                rcm.set(b.position).sub(this.cmPos);

                // Inertia(center of mass) = sum( m * |r_i - r_cm|^2 )
                this.cmInertia += rcm.scalar(rcm) * b.mass;

                // L = r x p
                this.angularMomentum += b.position.cross(b.velocity) * b.mass;
            }
            // Summing r x m v about the origin includes the motion of the centre of mass itself;
            // removing M (r_cm x v_cm) leaves the angular momentum about the centre of mass.
            this.angularMomentum -= this.cmPos.cross(this.cmVel) * mTotal;

        }


        public float rotate_calculateDeltaAlpha(float targetAngularMomentum, float kFilter, float dt)
        {
            // Recomputing here also refreshes cmParts, which rotate_useDeltaAlpha reads, so this
            // call comes first. kFilter * dt closes only part of the gap per step: target 0, L 2,
            // kFilter 5, dt 0.02 give dL -0.2, and inertia 4 gives -0.05.
            this.calculateCenterOfMass();

            // dL = (L_target - L) * Kfilter * dt
            float dL = (targetAngularMomentum - this.angularMomentum) * kFilter * dt;

            // dAlpha = dL / Inertia
            return dL / this.cmInertia;

        }

        public void rotate_useDeltaAlpha(float dAlpha)
        {
            float angle = (float)Math.PI / 2.0f;

            int n = this.bodyParts.Count;

            // Rotate all bodies by this change
            for (int i = 0; i < n; i++)
            {
                Body b = this.bodyParts[i];

                // r_dv = (M_pi/2) * r_cm_b
                auxVector.set(this.cmParts[b]);
                // A quarter-turned offset scaled by dAlpha is the tangential velocity of a spin by
                // dAlpha about the centre of mass; mass-weighted offsets sum to zero, so the
                // centre-of-mass velocity does not change.
                auxVector.rotate(angle).mult(dAlpha);
                b.velocity.add(auxVector);
            }
        }
        
        public void update(float dt)
        {
            int n = this.bodyParts.Count;

            // Evolve all bodies
            for (int i = 0; i < n; i++)
            {
                Body b = this.bodyParts[i];

                b.update(dt);
            }

            // Update center of mass
            this.calculateCenterOfMass();
        }

        public void applyAcceleration(Vector2D acceleration, float dt)
        {
            int n = this.bodyParts.Count;

            for (int i = 0; i < n; i++)
            {
                Body b = this.bodyParts[i];

                // The same acceleration on every part moves the group without changing its angular
                // momentum about the centre of mass.
                b.applyAcceleration(acceleration, dt);
            }
        }

        public Vector2D getCenterOfMassPosition()
        {
            this.calculateCenterOfMass();
            // Returns the stored vector itself, whose contents change at the next recalculation.
            return this.cmPos;
        }

        public Vector2D getCenterOfMassVelocity()
        {
            this.calculateCenterOfMass();
            return this.cmVel;
        }


    }
}
