/*
 * Plays a list of scene nodes as frames, showing each for its entry in animationTimes, in
 * milliseconds of wall-clock time between draw calls; sceneNodes is indexed alongside
 * animationTimes, so it needs at least as many entries.
 */
using System;
using System.Collections.Generic;
using BikeraceWP.common;
using Microsoft.Xna.Framework;

namespace BikeraceWP.engine.scene
{
    public class AnimatedSceneNode
    {
        DateTime lastCall = DateTime.MinValue;
        List<SceneNode> sceneNodes;
        public Vector2D position = new Vector2D();
        public Vector2D size;
        long[] animationTimes;
        DateTime now;
        int index = 0;
        double accumulatedTime = 0.0;

        public AnimatedSceneNode(List<SceneNode> sceneNodes, long[] animationTimes)
        {
            this.sceneNodes = sceneNodes;
            this.animationTimes = animationTimes;
        }

        public void draw(bikerace.Camera camera)
        {
            now = DateTime.Now;
            if (lastCall == DateTime.MinValue)
            {
                // The first draw counts no elapsed time.
                lastCall = now;
            }

            accumulatedTime += (now - lastCall).TotalMilliseconds;

            lastCall = now;

            // A long gap can pass several frames at once: times {100, 100} with 250 ms accumulated
            // advance two frames and keep 50 ms.
            while(accumulatedTime > animationTimes[index]) {
                accumulatedTime -= animationTimes[index];
                index = (index + 1) % animationTimes.Length;
            }
            sceneNodes[index].setPosition(position);
            sceneNodes[index].draw(camera);
        }
        
        public void setPosition(Vector2D position)
        {
            this.position = position;
        }

        public void setSize(Vector2D size)
        {
            this.size = size;
        }

    }
}
