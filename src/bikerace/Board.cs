/*
 * A straight track segment from v1 to v2, with helpers for its angle, midpoint and extent. Both
 * constructors and set store the points with set into the board's own vectors and reject null.
 * getCenter and getSize return the same reused vector each time, so each call overwrites the
 * previous result.
 */
using System;
using BikeraceWP.common;

namespace BikeraceWP.bikerace
{

    public class Board
    {

        // Uma prancha representa-se por um segmento de recta entre os pontos v1 (direito) e v2 (esquerdo). 
        public Vector2D v1 = new Vector2D();
        public Vector2D v2 = new Vector2D();

        private Vector2D auxCenter = new Vector2D();
        private Vector2D auxSize = new Vector2D();

        public Board(Board other)
        {
            if (other == null) {throw new ArgumentNullException("Board cannot be null!");}
            v1.set(other.v1);
            v2.set(other.v2);
        }

        public Board(Vector2D v1, Vector2D v2)
        {
            if (v1 == null) { throw new ArgumentNullException("V1 cannot be null!"); }
            if (v2 == null) { throw new ArgumentNullException("V2 cannot be null!"); }
            this.v1.set(v1);
            this.v2.set(v2);
        }

        public float getAngleDegrees()
        {
            return getAngleRadians() * 180 / (float)Math.PI;
        }

        public float getAngleRadians()
        {
            // The angle runs from v1 towards v2: v1 (0,0) and v2 (-1,0) give π, which is 180
            // degrees.
            return (float)Math.Atan2(v2.y - v1.y, v2.x - v1.x);
        }

        /// <summary>
        /// The returned vector is a shared field; a caller that needs the value after another call
        /// must copy it.
        /// </summary>
        public Vector2D getCenter()
        {
            auxCenter.set((v1.x + v2.x)/2, (v1.y + v2.y)/2);
            return auxCenter;
        }

        public Vector2D getSize()
        {
            auxSize.set(Math.Abs(v1.x-v2.x), Math.Abs(v1.y-v2.y));
            return auxSize;
        }

        public void set(Vector2D v1, Vector2D v2)
        {
            if (v1 == null) { throw new ArgumentNullException("V1 cannot be null!"); }
            if (v2 == null) { throw new ArgumentNullException("V2 cannot be null!"); }
            this.v1.set(v1);
            this.v2.set(v2);
        }
    }
}
