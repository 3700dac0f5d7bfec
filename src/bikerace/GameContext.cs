/*
 * Declares an empty class whose only constructor takes no arguments and does nothing.
 */
using BikeraceWP.common;
using BikeraceWP.engine;
using BikeraceWP.engine.physics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using System.Windows;



namespace BikeraceWP.bikerace
{
    class GameContext
    {
        public GameContext() { }
    }
}
