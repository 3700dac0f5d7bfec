/*
 * Draws textured meshes with XNA: SceneNode holds vertices, indices and placement, and the static
 * GraphicsDeviceManager builds a world-view-projection matrix for a node and draws it as a
 * triangle strip through one shared BasicEffect. init must run before any draw, since draw uses
 * that effect; release drops it so a later init creates a new one. A node draws in one of three
 * ways: following the camera, as a fixed background stretched over the whole view, or as a
 * periodic background repeated in tiles, both backgrounds ignoring the camera.
 */
using System;
using System.Linq;
using System.Windows;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BikeraceWP.bikerace;
using BikeraceWP.common;

namespace BikeraceWP.engine.scene
{
    class GraphicsDeviceManager
    {
        public static BasicEffect effect;

        static float fieldOfView = MathHelper.ToRadians(45.0f);
        /// <summary>
        /// Height over width of the back buffer, read once when the class is first used; the
        /// projection shows 2 * aspectRatio units across and 2 units high, centred on the origin.
        /// </summary>
        static float aspectRatio = SharedGraphicsDeviceManager.Current.PreferredBackBufferHeight / (float)SharedGraphicsDeviceManager.Current.PreferredBackBufferWidth;

        static Matrix projection = Matrix.CreateOrthographic(2.0f * aspectRatio, 2.0f, 1.0f, -1.0f);
        
        static Matrix world;
        static Matrix worldScale;
        static Matrix worldRotation;
        static Matrix worldTranslation;
        static Matrix view;
        public static void draw(Camera camera, SceneNode sceneNode, Texture2D texture, bool fixedBackground=false, bool periodicBackground=false)
        {
            if ( !fixedBackground && !periodicBackground)
            {
                // Dividing by the camera scale shrinks world distances, so a larger scale shows
                // more of the world around the look-at point.
                view = Matrix.CreateTranslation(-camera.getLookAtPosition().x / camera.getScale(),
                                -camera.getLookAtPosition().y / camera.getScale(), 0);

                worldTranslation = Matrix.CreateTranslation(new Vector3(
                    sceneNode.position.x / camera.getScale(),
                    sceneNode.position.y / camera.getScale(), 0));

                worldRotation = Matrix.CreateRotationZ(MathHelper.ToRadians(sceneNode.angleDegrees));

                worldScale = Matrix.CreateScale(1.0f / camera.getScale());
                // XNA multiplies row vectors, so this scales first, then rotates, then translates.
                world = worldScale * worldRotation * worldTranslation;
            }
            else
            {
                if (fixedBackground)
                {
                    view = Matrix.Identity;     //Camera is ignored
                    // Scales a quad size units across to fill the whole projection; size (4, 2)
                    // with aspectRatio 0.6 gives x scale 0.3 and y scale 1, and z scale 0 flattens
                    // depth.
                    worldScale = Matrix.CreateScale(new Vector3(
                    2.0f * aspectRatio / sceneNode.size.x,
                    2.0f / sceneNode.size.y, 0));
                    world = worldScale;
                }
                else if (periodicBackground)
                {
                    view = Matrix.Identity;
                    worldScale = Matrix.CreateScale(new Vector3(sceneNode.scale.x, sceneNode.scale.y, 0));
                    // Scaling the translation too makes the result (vertex + position) * scale, so
                    // position is in the same units as the vertices.
                    worldTranslation = Matrix.CreateTranslation(new Vector3(
                        sceneNode.position.x*sceneNode.scale.x ,
                        sceneNode.position.y*sceneNode.scale.y, 0));

                    world = worldScale*worldTranslation;
                }
            }
            effect.Parameters["Texture"].SetValue(texture);
            effect.Parameters["WorldViewProj"].SetValue(world * view * projection);

            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();

                // A strip of n vertices holds n - 2 triangles, so a 4-vertex quad draws 2.
                effect.GraphicsDevice.DrawUserIndexedPrimitives<VertexPositionTexture>(PrimitiveType.TriangleStrip, sceneNode.vertices,
                    0, sceneNode.verticesCount, sceneNode.primitiveIndices, 0, sceneNode.verticesCount - 2);
            }
        }


        public static void init()
        {
            if (effect != null)
            {
                // Repeat calls keep the existing effect until release clears it.
                return;
            }
            Microsoft.Xna.Framework.Graphics.GraphicsDeviceExtensions.SetSharingMode(Microsoft.Xna.Framework.SharedGraphicsDeviceManager.Current.GraphicsDevice, true);
            effect = new BasicEffect(SharedGraphicsDeviceManager.Current.GraphicsDevice);
            effect.TextureEnabled = true;
        }

        public static void SetupToDrawPrimitives()
        {
            RasterizerState rasterizerState = new RasterizerState();
            // Turn off Back culling.
            rasterizerState.CullMode = CullMode.None;
            SharedGraphicsDeviceManager.Current.GraphicsDevice.RasterizerState = rasterizerState;
            // Alpha blending lets transparent texels show what was drawn before.
            SharedGraphicsDeviceManager.Current.GraphicsDevice.BlendState = BlendState.AlphaBlend;
            SharedGraphicsDeviceManager.Current.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
        }

        public static void release()
        {
            effect = null;
        }
    }

    public class SceneNode
    {
        public float angleDegrees;
        public VertexPositionTexture[] vertices;
        public int verticesCount;
        public short[] primitiveIndices;
        public Vector2D size = new Vector2D();
        public Vector2D position = new Vector2D();
        public Vector2D scale = new Vector2D(1, 1);
        public PrimitiveType primitiveType = PrimitiveType.TriangleStrip;

        public SceneNode(VertexPositionTexture[] vertices, short[] primitiveIndices)
        {

            this.vertices = vertices;
            // LINQ Count on an array gives its length; a null array throws here.
            this.verticesCount = vertices.Count();
            this.primitiveIndices = primitiveIndices;
        }

        public void draw(Camera camera, bool fixedBackground = false, bool periodicBackground = false)
        {
            if (periodicBackground)
            {
                float tileSize = 2.8789062f;
                float tileWidth = 0.6975477f * tileSize;

                float tileHeight = tileWidth * tileSize;

                // A size.x of 0 or less gives no tiles, so nothing is drawn.
                int numTiles = (int)Math.Ceiling(size.x / tileHeight);
                float startX = position.x;

                for (int i = 0; i < numTiles; i++)
                {
                    // Every node draws with the one texture held by the running App.
                    GraphicsDeviceManager.draw(camera, this, (Application.Current as App).texture, fixedBackground, periodicBackground);
                    // Shifts the shared position once per tile; it is restored after the last
                    // tile.
                    position.x += 5.73f;
                }
                position.x = startX;

            }
            else
                GraphicsDeviceManager.draw(camera, this, (Application.Current as App).texture, fixedBackground, periodicBackground);
        }
        
        public void setSize(Vector2D size)
        {
            this.size = size;
        }

        public void setPosition(Vector2D position)
        {
            // Stores the caller's vector, not a copy, so later changes to it move this node, and
            // the periodic-tile loop temporarily shifts that same vector.
            this.position = position;
        }

        public void setRotation(float angleDegrees)
        {
            this.angleDegrees = angleDegrees;
        }

        public void setScale(Vector2D scale)
        {
            this.scale = scale;
        }

    }
}
