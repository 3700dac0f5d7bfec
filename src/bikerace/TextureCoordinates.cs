/*
 * Fixed texture-atlas regions for the game's sprites, kept as static RectF values. Each coordinate
 * is a pixel position divided by 512, which turns it into a fraction; for example, 461/512 ≈
 * 0.9004. FLAG and EXPLOSION are arrays of animation frames, and the other fields are single
 * regions for backgrounds, board, wheels and the three bikes.
 */
using BikeraceWP.common;

namespace BikeraceWP.bikerace
{
	class TextureCoordinates
	{
		
		// Background
		public static RectF BACKGROUND_FRONT = new RectF(1f / 512f, 161f / 512f, 459.75f / 512f, 321f / 512f);
		public static RectF BACKGROUND_MIDDLE = new RectF(1f / 512f, 1f / 1024f, 459.75f / 512f, 160.5f / 512f);
		public static RectF BACKGROUND_BACK = new RectF(0.75f / 512f, 321.5f / 512f, 240.75f / 512f, 481.5f / 512f);

		// Elements
		public static RectF[] FLAG = new RectF[] {
		    new RectF(489.75f/512f, 43.75f/512f, 509.75f/512f, 58.75f/512f),
		    new RectF(489.75f/512f, 59.25f/512f, 509.75f/512f, 74.25f/512f),
		    new RectF(489.75f/512f, 74.75f/512f, 509.75f/512f, 89.75f/512f),
		    new RectF(489.75f/512f, 90.25f/512f, 509.75f/512f, 105.25f/512f),
		    new RectF(489.75f/512f, 105.75f/512f, 509.75f/512f, 120.75f/512f),
		    new RectF(489.75f/512f, 121.25f/512f, 509.75f/512f, 136.25f/512f),
		    new RectF(489.75f/512f, 136.75f/512f, 509.75f/512f, 151.75f/512f),
		    new RectF(489.75f/512f, 152.25f/512f, 509.75f/512f, 167.25f/512f)
		};
		
		public static RectF POLE = new RectF(505.25f/512f, 217.75f/512f, 511.25f/512f, 167.75f/512f);
		
		/// <summary>
		/// Nine frames, each 26 units wide and 28.25 tall. They are listed in array order, which
		/// does not follow their vertical position in the atlas.
		/// </summary>
		public static RectF[] EXPLOSION = new RectF[] {
		    new RectF(461f/512f, 101.25f/512f, 487f/512f, 129.5f/512f),
		    new RectF(461f/512f, 43.75f/512f, 487f/512f, 72f/512f),
		    new RectF(461f/512f, 158.75f/512f, 487f/512f, 187f/512f),
		    new RectF(461f/512f, 130f/512f, 487f/512f, 158.25f/512f),
		    new RectF(461f/512f, 72.5f/512f, 487f/512f, 100.75f/512f),
		    new RectF(461f/512f, 187.5f/512f, 487f/512f, 215.75f/512f),
		    new RectF(461f/512f, 273.75f/512f, 487f/512f, 302f/512f),
		    new RectF(461f/512f, 245f/512f, 487f/512f, 273.25f/512f),
		    new RectF(461f/512f, 216.25f/512f, 487f/512f, 244.5f/512f)
		};
		
		public static RectF BOARD = new RectF(1f/512f, 483.25f/512f, 4.25f/512f, 509.75f/512f);
		
		public static RectF WHEEL_FRONT = new RectF(489.75f/512f, 167.75f/512f, 504.75f/512f, 182.75f/512f);
		public static RectF WHEEL_BACK = new RectF(489.75f/512f, 183.25f/512f, 504.75f/512f, 198.25f/512f);
		
		// bikes
		public static RectF BIKE_REGULAR = new RectF(461f/512f, 0.5f/512f, 511.5f/512f, 43.25f/512f);
		public static RectF BIKE_GIRL = new RectF(407.75f/512f, 413f/512f, 458.25f/512f, 456.25f/512f);
		public static RectF BIKE_ACROBATIC = new RectF(356f/512f, 371f/512f, 405.75f/512f, 411.75f/512f);
		
		/// <summary>
		/// Holds 0 through 8 in order, so x[i] equals i. Its nine entries match the number of
		/// EXPLOSION frames.
		/// </summary>
		public static int[] x = new int[9] { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
		
	}
}
