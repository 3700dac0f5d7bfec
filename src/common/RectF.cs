namespace BikeraceWP.common
{
    /// <summary>
    /// Axis-aligned rectangle of floats. width and height are signed: a rectangle whose top is
    /// greater than its bottom has a negative height.
    /// </summary>
    public class RectF
    {
        public float left, top, right, bottom;

        public RectF()
        {
        }

        public RectF(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public RectF(RectF r)
        {
            set(r);
        }

        public void set(RectF r)
        {
            left = r.left;
            top = r.top;
            right = r.right;
            bottom = r.bottom;
        }

        public float width()
        {
            return right - left;
        }

        public float height()
        {
            return bottom - top;
        }

        /// <summary>
        /// Width over height, the aspect of a sprite cut from the texture.
        /// </summary>
        public float ratio()
        {
            return width() / height();
        }

        /// <summary>
        /// An empty rectangle contains nothing; the right and bottom edges are outside.
        /// </summary>
        public bool contains(float x, float y)
        {
            return left < right && top < bottom && x >= left && x < right && y >= top && y < bottom;
        }

        /// <summary>
        /// When r overlaps this rectangle, this is clipped to the overlap and true is returned;
        /// otherwise this is left unchanged.
        /// </summary>
        public bool intersect(RectF r)
        {
            if (!intersects(this, r))
            {
                return false;
            }
            if (left < r.left) left = r.left;
            if (top < r.top) top = r.top;
            if (right > r.right) right = r.right;
            if (bottom > r.bottom) bottom = r.bottom;
            return true;
        }

        public static bool intersects(RectF a, RectF b)
        {
            return a.left < b.right && b.left < a.right && a.top < b.bottom && b.top < a.bottom;
        }
    }
}
