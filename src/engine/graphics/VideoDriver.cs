/*
 * Converts world positions to pixel positions on a fixed 800 by 480 screen, with world y pointing
 * up and pixel y pointing down.
 */
using Microsoft.Xna.Framework;
using BikeraceWP.common;
using BikeraceWP.bikerace;

namespace BikeraceWP.engine.graphics
{
    class VideoDriver
    {
        private int screen_width = 800;
        private int screen_height = 480;

        public float getScreenRatio()
        {
            return (float)(screen_width)/(screen_height);
        }


        public Vector2 getScreenSize()
        {
            return new Vector2(screen_width, screen_height);

        }

        public Vector2 project(Vector2D position, Camera camera, float scaleFactor)
        {
            Vector2 pixelPosition = new Vector2(screen_width / 2, screen_height / 2);
            // One world unit times scaleFactor covers half the screen height: with scaleFactor 1,
            // a point one unit right of the camera's look-at point lands at X = 400 + 240 = 640.
            pixelPosition.X += scaleFactor * screen_height / 2 * (position.x - camera.getLookAtPosition().x);
            pixelPosition.Y -= scaleFactor * screen_height / 2 * (position.y - camera.getLookAtPosition().y);

            return pixelPosition;
        }

        public Vector2 project2(Vector2D position, Camera camera, float scaleFactor, Vector2D offset)
        {
            Vector2 pixelPosition = new Vector2(screen_width / 2, screen_height / 2);

            // Positions are measured from the screen centre; offset is in pixels and moves the
            // result left by offset.x and up by offset.y.
            pixelPosition.X += (scaleFactor * screen_height / 2 * position.x - offset.x);
            pixelPosition.Y -= (scaleFactor * screen_height / 2 * position.y + offset.y);

            return pixelPosition;
        }
    }
}
