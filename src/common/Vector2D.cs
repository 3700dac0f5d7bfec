/*
 * Mutable 2D vector of two floats used by the game's geometry code. Almost every operation changes
 * the instance in place and returns it, so calls chain, as in v.set(a).sub(b). Callers must copy a
 * vector before changing it if they still need the old value. projection allocates a new helper
 * vector, while projection_MemoryOptimized uses the scratch vector the caller passes in instead.
 */
using System;

namespace BikeraceWP.common
{
        /// <summary>
        /// Represent a 2D Points and just de basic math used in the project
        /// </summary>
        public class Vector2D
        {
			/// <summary>
			/// Two 4-byte floats, so 8 bytes.
			/// </summary>
			private static int SIZE = 8;
			
			public float x, y;

			public Vector2D()
			{
			   x = 0;
			   y = 0;
			}

			public Vector2D(float x, float y)
			{
			   this.x = x;
			   this.y = y;
			}

			public Vector2D(Vector2D vec)
			{
			   x = vec.x;
			   y = vec.y;
			}

			public Vector2D set(float x, float y)
			{
			   this.x = x;
			   this.y = y;
			   return this;
			}

			public Vector2D set(Vector2D v)
			{
			   this.x = v.x;
			   this.y = v.y;
			   return this;
			}

			public float[] toArray()
			{
				return new float[] {x, y};
			}

			/// <summary>
			/// Rotates counterclockwise when y points up. For example, (1,0) rotated by π/2 gives
			/// roughly (0,1). Both results are computed before x and y are written, so the old x is
			/// still used for yp.
			/// </summary>
			public Vector2D rotate(float radians)
			{
				float cos = (float)Math.Cos(radians);
				float sin = (float)Math.Sin(radians);
				
				var xp = x * cos - y * sin;
				var yp = x * sin + y * cos;
				
				x = xp;
				y = yp;
				
				return this;
			}

			public static int getSizeBytes()
			{
			   return SIZE;
			}
			
			public Vector2D add(Vector2D other)
			{
			   x += other.x;
			   y += other.y;
			   return this;
			}

			public Vector2D add(float x, float y)
			{
			   this.x += x;
			   this.y += y;
			   return this;
			}

			public Vector2D sub(Vector2D other)
			{
			   x -= other.x;
			   y -= other.y;
			   return this;
			}

			public Vector2D sub(float x, float y)
			{
			   this.x -= x;
			   this.y -= y;
			   return this;
			}

			public Vector2D mult(float k)
			{
			   x *= k;
			   y *= k;
			   return this;
			}

			public Vector2D div(float k)
			{
			   x /= k;
			   y /= k;
			   return this;
			}

			public float scalar(Vector2D other)
			{
			   return x * other.x + y * other.y;
			}

			public float magnitude()
			{
			   // The zero vector returns 0 straight away without calling Sqrt.
			   if (x == 0 && y == 0)
			   {
			      return 0;
			   }
			   
			   return (float)Math.Sqrt(x * x + y * y); ;
			}
			
			public Vector2D normalize()
			{
			   float mag = magnitude();
			   // If the magnitude is below 1e-6, the vector is left unchanged instead of being
			   // divided by a value at or near zero. So the zero vector stays (0,0).
			   if (Math.Abs(mag) >= 0.000001f)
				   div(mag);
			   return this;
			}
			
			/// <summary>
			/// Replaces this vector with its component along other. For example, (3,4) projected on
			/// (2,0) gives (3,0). If other has near-zero length, the unit vector is not normalized
			/// and the result is scaled wrong.
			/// </summary>
			public Vector2D projection(Vector2D other)
			{
			   Vector2D normal = new Vector2D(other).normalize();
			   normal.mult(scalar(normal));
			   set(normal);
			   return this;
			}
			
			/// <summary>
			/// Gives the same result as projection, but uses memAux as working space, so memAux's
			/// contents are overwritten.
			/// </summary>
			public Vector2D projection_MemoryOptimized(Vector2D other, Vector2D memAux)
			{
			   memAux.set(other).normalize();
			   memAux.mult(scalar(memAux));
			   set(memAux);
			   return this;
			}

			public float cross(Vector2D other)
			{
			   // Returns the z part of the 3D cross product: positive when other lies
			   // counterclockwise from this vector.
			   return x * other.y - y * other.x;
			}

			public bool isEqual(Vector2D other)
			{
			   // Compares floats exactly, with no tolerance, so values that differ only by
			   // rounding count as different.
			   if (x == other.x && y == other.y)
			   {
				  return true;
			   }
			   else
			   {
				  return false;
			   }
			}
		}
}
