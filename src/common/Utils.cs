/*
 * 2D geometry helpers built on Vector2D: signed triangle area, a segment crossing test and the
 * closest point on a segment. Static scratch vectors avoid allocating on each call. The helpers
 * share them, so calls must not overlap across threads, and the vector returned by
 * projectionPointOnLine is overwritten by its next call.
 */
namespace BikeraceWP.common
{
	class Utils
	{
		private static Vector2D auxTriangleAreaVector1 = new Vector2D();
		private static Vector2D auxTriangleAreaVector2 = new Vector2D();

		private static Vector2D auxProjectionResult = new Vector2D();
		private static Vector2D auxProjectionVector1 = new Vector2D();
		private static Vector2D auxProjectionVector2 = new Vector2D();
		private static Vector2D auxProjectionCalc = new Vector2D();

		
		/// <summary>
		/// Returns (v2 − v1) × (v3 − v2), which is twice the signed area. For example, (0,0),
		/// (1,0), (1,1) give (1,0) × (0,1) = 1, which is positive for a counterclockwise turn when
		/// y points up.
		/// </summary>
		public static float calculateTriangleOrientedArea(Vector2D v1, Vector2D v2, Vector2D v3)
		{
			auxTriangleAreaVector1.set(v2).sub(v1);
			auxTriangleAreaVector2.set(v3).sub(v2);
			return auxTriangleAreaVector1.cross(auxTriangleAreaVector2);
		}
		
		public static bool checkLinesCrossing(Vector2D l1a, Vector2D l1b, Vector2D l2a, Vector2D l2b)
		{
			// Each segment's endpoints must lie on opposite sides of the other segment's line. A
			// product of zero counts as crossing, so touching endpoints return true, and so does
			// any case where all four points are collinear.
			if (calculateTriangleOrientedArea(l1a, l1b, l2a) * calculateTriangleOrientedArea(l1a, l1b, l2b) <= 0
				&& calculateTriangleOrientedArea(l2a, l2b, l1a) * calculateTriangleOrientedArea(l2a, l2b, l1b) <= 0
				)
			{
				return true;
			}
			return false;
		}
		
		
		/// <summary>
		/// Returns the point of segment line1–line2 closest to point. For segment (0,0)–(4,0) and
		/// point (1,3), scalar1 = 4·(1−4) = −12 and scalar2 = 4·1 = 4; their product is negative,
		/// so the projection (1,0) is returned. The point (6,1) gives scalar1 = 8 &gt; 0, so line2
		/// is returned. The result is the shared auxProjectionResult, so copy it before calling
		/// again.
		/// </summary>
		public static Vector2D projectionPointOnLine(Vector2D point, Vector2D line1, Vector2D line2)
		{
			auxProjectionVector1.set(line2).sub(line1);
			auxProjectionVector2.set(point).sub(line2);
			float scalar1 = auxProjectionVector1.scalar(auxProjectionVector2);
			
			auxProjectionVector2.set(point).sub(line1);
			float scalar2 = auxProjectionVector1.scalar(auxProjectionVector2);
			
			if (scalar2 * scalar1 < 0)
			{
				auxProjectionResult.set(auxProjectionVector2.projection_MemoryOptimized(auxProjectionVector1, auxProjectionCalc)).add(line1);
			} else 
			{
				if (scalar1 > 0)
				{
					auxProjectionResult.set(line2);
				} else
				{
					  // This branch also covers scalar1 = 0 and a zero-length segment, where both
					  // scalars are 0. In both cases line1 is returned.
					  auxProjectionResult.set(line1);
				}
			}
			return auxProjectionResult;
		}
		
	}
}
