/*
 * Builds and draws a 2D bike-racing scene. loadResources creates textured quad scene nodes for the
 * explosion, flag, bikes, wheels, pole and background layers. loadLevel builds the level mesh and
 * gives the camera a fresh start, framed on the board area, and updateCamera then moves it each
 * frame toward a reference position. drawScene paints the backgrounds, then the track, then the
 * bike, so each later layer covers the earlier ones. For the back background, the parallax layers
 * and the track, MainConfig.shouldDrawWithSpriteBatch picks between drawing scene nodes through
 * the camera and drawing pixel rectangles from the app's shared texture through its SpriteBatch.
 * loadResources must run before any draw call, because drawBike uses its sprites on every path.
 */
namespace BikeraceWP.bikerace
{
    using System;
    using System.Collections.Generic;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    using BikeraceWP.engine.graphics;
    using BikeraceWP.levels;
    using BikeraceWP.common;

    internal class GameSceneDirector
    {
        /// <summary>
        /// Quad widths are in scene units relative to a width of 1. Each quad's height is derived
        /// from its texture region's ratio(), so the image keeps its proportions.
        /// </summary>
        private const float BIKE_SIZE_X = 0.5333333f;
        private const float BIKE_SUPER_SIZE_X = 0.62574255f;
        private const float BIKE_BEAT_SIZE_X = 0.7181518f;
        private const float BIKE_SPAM_SIZE_X = 0.6072607f;

        /// <summary>
        /// Both wheel quads take their width from these constants, and both read the WHEEL_FRONT
        /// texture region.
        /// </summary>
        private const float WHEEL_FRONT_SIZE_X = 0.2f;
        private const float WHEEL_BACK_SIZE_X = 0.2f;
        private const float POLE_SIZE_X = 0.15f;

        private const float FLAG_SIZE_X = 0.5f;

        // Helper
        private BikeraceWP.engine.graphics.VideoDriver videoDriver;

        /// <summary>
        /// Passed to camera.lookAtSmooth on every updateCamera call. loadLevel and reloadLevel set
        /// it back to false, so a new or restarted level has zoom mode off until setZoomMode turns
        /// it on again.
        /// </summary>
        private bool zoomModeEnabled = false;

        // Game scene nodes
        private engine.scene.SceneNode backgroundBack;
        /// <summary>
        /// backgroundBack is drawn centred on the camera. The middle and front layers are repeated
        /// sideways with parallax by drawPeriodicBackground.
        /// </summary>
        private engine.scene.SceneNode backgroundMiddle;
        private engine.scene.SceneNode backgroundFront;
        /// <summary>
        /// Animated nodes step through frame lists built in loadResources, using the matching
        /// timing arrays below.
        /// </summary>
        private engine.scene.AnimatedSceneNode flagSprite;
        private engine.scene.AnimatedSceneNode explosionSprite;
        private engine.scene.SceneNode poleSprite;
        /// <summary>
        /// Replaced by LevelMeshBuilder output on every loadLevel. Only the scene-node path of
        /// drawLevel reads it.
        /// </summary>
        private List<engine.scene.SceneNode> levelSceneNode;
        /// <summary>
        /// Reassigned on each drawBike call to whichever sprite getBikeSprite picked for that bike.
        /// </summary>
        private engine.scene.SceneNode bikeToDrawSprite;
        private engine.scene.SceneNode bikeRegularSprite;
        private engine.scene.SceneNode bikeGirlSprite;
        private engine.scene.SceneNode bikeAcrobaticSprite;
        private engine.scene.SceneNode frontWheelSprite;
        private engine.scene.SceneNode backWheelSprite;

        /// <summary>
        /// Replaced by a new Camera in loadLevel and reloadLevel, which discards any smoothing
        /// state the old camera held.
        /// </summary>
        private Camera camera = new Camera();

        /// <summary>
        /// Offsets added to a bike quad's vertex coordinates. loadResources adds
        /// BIKE_ACROBATIC_DISPLACEMENT to all four acrobatic vertices, moving that quad by -0.0235
        /// in x.
        /// </summary>
        private Vector2D BIKE_REGULAR_DISPLACEMENT = new Vector2D(0, 0);
        private Vector2D BIKE_SUPER_DISPLACEMENT = new Vector2D(-0.0475f, 0);
        private Vector2D BIKE_BRONZE_DISPLACEMENT = new Vector2D(-0.0365f, 0);
        private Vector2D BIKE_SILVER_DISPLACEMENT = new Vector2D(-0.0365f, 0);
        private Vector2D BIKE_GOLD_DISPLACEMENT = new Vector2D(-0.0365f, 0);
        private Vector2D BIKE_ACROBATIC_DISPLACEMENT = new Vector2D(-0.0235f, 0);
        private Vector2D BIKE_COP_DISPLACEMENT = new Vector2D(-0.03f, 0);
        private Vector2D BIKE_BEAT_DISPLACEMENT = new Vector2D(-0.065f, -0.015f);
        private Vector2D BIKE_FUTURE_DISPLACEMENT = new Vector2D(0, -0.015f);

        private Vector2D FLAG_POSITION_TO_POLE = new Vector2D(0.1f, 0f);

        /// <summary>
        /// One entry per flag frame. loadResources builds 8 flag frames, so this array needs 8
        /// entries.
        /// </summary>
        long[] FLAG_ANIMATION_TIMES = new long[] {
            50, 50, 50, 50, 50, 50, 50, 50
        };

        /// <summary>
        /// The explosion quad is 0.4 by 0.4 and centred on its position, so its corners sit at
        /// ±0.2. The nine timing entries match the nine frames built in loadResources.
        /// </summary>
        Vector2D EXPLOSION_SIZE = new Vector2D(0.4f, 0.4f);
        long[] EXPLOSION_ANIMATION_TIMES = new long[] {
            50, 50, 50, 50, 50, 50, 50, 50, 50
        };

        /// <summary>
        /// The VideoDriver supplies the screen ratio for the camera and the projections that the
        /// SpriteBatch paths use.
        /// </summary>
        public GameSceneDirector()
        {
            videoDriver = new VideoDriver();
        }

        /// <summary>
        /// Rejects a null level, then draws through drawScene with only the player's bike.
        /// </summary>
        public void drawSceneSingle(Level level, Bike playerBike, Bike opponentBike)
        {
            if (level == null)
            {
                throw new ArgumentNullException("Level cannot be null!");
            }

            this.drawScene(level, playerBike, true);
        }

        /// <summary>
        /// The call order sets the painter's order: backgrounds first, then the track, then the
        /// bike on top. A null level fails at level.getBoards() inside drawBackgrounds.
        /// </summary>
        public void drawScene(Level level, Bike playerBike, bool isSingle)
        {
            this.drawBackgrounds(level);
            this.drawLevel(level);
            this.drawBike(playerBike);
        }

        /// <summary>
        /// The mesh must be rebuilt before the camera is reset, because drawLevel's scene-node path
        /// draws levelSceneNode. The camera is then limited to the boards' area and looks at all of
        /// it, using the current screen ratio.
        /// </summary>
        public void loadLevel(Level level)
        {
            if (level == null)
            {
                throw new ArgumentNullException();
            }

            LevelMeshBuilder levelMeshBuilder = new LevelMeshBuilder();

            levelSceneNode = levelMeshBuilder.createMesh(level);

            RectF levelBoardsArea = new RectF(
                level.getBoards().getArea());

            this.zoomModeEnabled = false;
            camera = new Camera();
            camera.setLimitsAndLookAll(levelBoardsArea, videoDriver.getScreenRatio());
        }

        /// <summary>
        /// Every quad lists its vertices in the same order: left-bottom, left-top, right-bottom,
        /// right-top. Each vertex is paired with the matching corner of its texture region, and the
        /// quad is drawn with indices 0 to 3.
        /// </summary>
        public void loadResources()
        {

            // ******************* //
            // Scene node creation //
            // ******************* //
            // The dimensions used here must stay relative to width=1!
            // The camera will prepare them for being drawn on screen correctly.

            VertexPositionTexture[] verticesToAdd;

            // Explosion
            List<engine.scene.SceneNode> explosions = new List<engine.scene.SceneNode>();
            // Builds nine explosion frames, one per EXPLOSION texture region. Each frame is a
            // separate node, and the AnimatedSceneNode cycles through them.
            for (int i = 0; i < 9; i++)
            {
                verticesToAdd = new VertexPositionTexture[] {
                    new VertexPositionTexture(new Vector3(-EXPLOSION_SIZE.x / 2.0f, -EXPLOSION_SIZE.y / 2.0f, 0),
                        new Vector2(TextureCoordinates.EXPLOSION[i].left, TextureCoordinates.EXPLOSION[i].bottom)),
                    new VertexPositionTexture(new Vector3(-EXPLOSION_SIZE.x / 2.0f, EXPLOSION_SIZE.y / 2.0f, 0),
                        new Vector2(TextureCoordinates.EXPLOSION[i].left, TextureCoordinates.EXPLOSION[i].top)),
                    new VertexPositionTexture(new Vector3(EXPLOSION_SIZE.x / 2.0f, -EXPLOSION_SIZE.y / 2.0f, 0),
                        new Vector2(TextureCoordinates.EXPLOSION[i].right, TextureCoordinates.EXPLOSION[i].bottom)),
                    new VertexPositionTexture(new Vector3(EXPLOSION_SIZE.x / 2.0f, EXPLOSION_SIZE.y / 2.0f, 0),
                        new Vector2(TextureCoordinates.EXPLOSION[i].right, TextureCoordinates.EXPLOSION[i].top))
                };

                explosions.Add(new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 }));
            }
            this.explosionSprite = new engine.scene.AnimatedSceneNode(explosions, EXPLOSION_ANIMATION_TIMES);

            // Flag
            List<engine.scene.SceneNode> flags = new List<engine.scene.SceneNode>();
            // Each flag frame is 0.5 wide with a half-height of 0.5/(2·ratio). For example, if
            // ratio() were 2, the quad would span ±0.25 in x and ±0.125 in y.
            for (int i = 0; i < 8; i++)
            {
                verticesToAdd = new VertexPositionTexture[] {
                    new VertexPositionTexture(new Vector3(-FLAG_SIZE_X / 2.0f, -0.5f / (2.0f * TextureCoordinates.FLAG[i].ratio()), 0),
                        new Vector2(TextureCoordinates.FLAG[i].left, TextureCoordinates.FLAG[i].bottom)),
                    new VertexPositionTexture(new Vector3(-FLAG_SIZE_X / 2.0f, 0.5f / (2.0f * TextureCoordinates.FLAG[i].ratio()), 0),
                        new Vector2(TextureCoordinates.FLAG[i].left, TextureCoordinates.FLAG[i].top)),
                    new VertexPositionTexture(new Vector3(FLAG_SIZE_X / 2.0f, -0.5f / (2.0f * TextureCoordinates.FLAG[i].ratio()), 0),
                        new Vector2(TextureCoordinates.FLAG[i].right, TextureCoordinates.FLAG[i].bottom)),
                    new VertexPositionTexture(new Vector3(FLAG_SIZE_X / 2.0f, 0.5f / (2.0f * TextureCoordinates.FLAG[i].ratio()), 0),
                        new Vector2(TextureCoordinates.FLAG[i].right, TextureCoordinates.FLAG[i].top))
                };
                flags.Add(new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 }));
            }
            this.flagSprite = new engine.scene.AnimatedSceneNode(flags, FLAG_ANIMATION_TIMES);
            // The size uses frame 0's ratio for the whole animation. drawLevel reads this size to
            // place the flag above the pole.
            this.flagSprite.setSize(new Vector2D(FLAG_SIZE_X, FLAG_SIZE_X / TextureCoordinates.FLAG[0].ratio()));

            // Bikes
            verticesToAdd = new VertexPositionTexture[] {
                new VertexPositionTexture(new Vector3(-BIKE_SIZE_X / 2.0f, -3.0f * BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_REGULAR.ratio()), 0),
                    new Vector2(TextureCoordinates.BIKE_REGULAR.left, TextureCoordinates.BIKE_REGULAR.bottom)),
                new VertexPositionTexture(new Vector3(-BIKE_SIZE_X / 2.0f, BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_REGULAR.ratio()), 0),
                    new Vector2(TextureCoordinates.BIKE_REGULAR.left, TextureCoordinates.BIKE_REGULAR.top)),
                new VertexPositionTexture(new Vector3(BIKE_SIZE_X / 2.0f, -3.0f * BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_REGULAR.ratio()), 0),
                    new Vector2(TextureCoordinates.BIKE_REGULAR.right, TextureCoordinates.BIKE_REGULAR.bottom)),
                new VertexPositionTexture(new Vector3(BIKE_SIZE_X / 2.0f, BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_REGULAR.ratio()), 0),
                    new Vector2(TextureCoordinates.BIKE_REGULAR.right, TextureCoordinates.BIKE_REGULAR.top))
            };
            // The bike quad runs from -3/4 to +1/4 of its height h = BIKE_SIZE_X/ratio, so the
            // chassis position lands three quarters of the way up the image. For example, with
            // ratio 1, h is 0.5333 and y spans -0.4 to 0.1333.
            this.bikeRegularSprite = new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 });

            // Same shape as the regular bike, cut from the BIKE_GIRL region.
            verticesToAdd = new VertexPositionTexture[] {
                new VertexPositionTexture(new Vector3(-BIKE_SIZE_X / 2.0f, -3.0f * BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_GIRL.ratio()), 0),
                    new Vector2(TextureCoordinates.BIKE_GIRL.left, TextureCoordinates.BIKE_GIRL.bottom)),
                new VertexPositionTexture(new Vector3(-BIKE_SIZE_X / 2.0f, BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_GIRL.ratio()), 0),
                    new Vector2(TextureCoordinates.BIKE_GIRL.left, TextureCoordinates.BIKE_GIRL.top)),
                new VertexPositionTexture(new Vector3(BIKE_SIZE_X / 2.0f, -3.0f * BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_GIRL.ratio()), 0),
                    new Vector2(TextureCoordinates.BIKE_GIRL.right, TextureCoordinates.BIKE_GIRL.bottom)),
                new VertexPositionTexture(new Vector3(BIKE_SIZE_X / 2.0f, BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_GIRL.ratio()), 0),
                    new Vector2(TextureCoordinates.BIKE_GIRL.right, TextureCoordinates.BIKE_GIRL.top))
            };
            this.bikeGirlSprite = new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 });

            // Same shape as the other bikes, with BIKE_ACROBATIC_DISPLACEMENT added to every
            // vertex so the image shifts relative to the chassis position.
            verticesToAdd = new VertexPositionTexture[] {
                new VertexPositionTexture(new Vector3(-BIKE_SIZE_X / 2.0f + this.BIKE_ACROBATIC_DISPLACEMENT.x,
                    -3.0f * BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_ACROBATIC.ratio()) + this.BIKE_ACROBATIC_DISPLACEMENT.y, 0),
                    new Vector2(TextureCoordinates.BIKE_ACROBATIC.left, TextureCoordinates.BIKE_ACROBATIC.bottom)),
                new VertexPositionTexture(new Vector3(-BIKE_SIZE_X / 2.0f + this.BIKE_ACROBATIC_DISPLACEMENT.x,
                    BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_ACROBATIC.ratio()) + this.BIKE_ACROBATIC_DISPLACEMENT.y, 0),
                    new Vector2(TextureCoordinates.BIKE_ACROBATIC.left, TextureCoordinates.BIKE_ACROBATIC.top)),
                new VertexPositionTexture(new Vector3(BIKE_SIZE_X / 2.0f + this.BIKE_ACROBATIC_DISPLACEMENT.x,
                    -3.0f * BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_ACROBATIC.ratio()) + this.BIKE_ACROBATIC_DISPLACEMENT.y, 0),
                    new Vector2(TextureCoordinates.BIKE_ACROBATIC.right, TextureCoordinates.BIKE_ACROBATIC.bottom)),
                new VertexPositionTexture(new Vector3(BIKE_SIZE_X / 2.0f + this.BIKE_ACROBATIC_DISPLACEMENT.x,
                    BIKE_SIZE_X / (4.0f * TextureCoordinates.BIKE_ACROBATIC.ratio()) + this.BIKE_ACROBATIC_DISPLACEMENT.y, 0),
                    new Vector2(TextureCoordinates.BIKE_ACROBATIC.right, TextureCoordinates.BIKE_ACROBATIC.top))
            };
            this.bikeAcrobaticSprite = new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 });

            // This quad is 0.2 wide with a half-height of 0.1/ratio, centred on the origin so that
            // setRotation in drawBike spins it about the axle position.
            verticesToAdd = new VertexPositionTexture[] {
                new VertexPositionTexture(new Vector3(-WHEEL_FRONT_SIZE_X / 2.0f, -WHEEL_FRONT_SIZE_X / (2.0f * TextureCoordinates.WHEEL_FRONT.ratio()), 0),
                    new Vector2(TextureCoordinates.WHEEL_FRONT.left, TextureCoordinates.WHEEL_FRONT.bottom)),
                new VertexPositionTexture(new Vector3(-WHEEL_FRONT_SIZE_X / 2.0f, WHEEL_FRONT_SIZE_X / (2.0f * TextureCoordinates.WHEEL_FRONT.ratio()), 0),
                    new Vector2(TextureCoordinates.WHEEL_FRONT.left, TextureCoordinates.WHEEL_FRONT.top)),
                new VertexPositionTexture(new Vector3(WHEEL_FRONT_SIZE_X / 2.0f, -WHEEL_FRONT_SIZE_X / (2.0f * TextureCoordinates.WHEEL_FRONT.ratio()), 0),
                    new Vector2(TextureCoordinates.WHEEL_FRONT.right, TextureCoordinates.WHEEL_FRONT.bottom)),
                new VertexPositionTexture(new Vector3(WHEEL_FRONT_SIZE_X / 2.0f, WHEEL_FRONT_SIZE_X / (2.0f * TextureCoordinates.WHEEL_FRONT.ratio()), 0),
                    new Vector2(TextureCoordinates.WHEEL_FRONT.right, TextureCoordinates.WHEEL_FRONT.top))
            };
            this.backWheelSprite = new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 });

            // Uses the same 0.2 width and WHEEL_FRONT region as the quad above, so the two wheel
            // quads are identical.
            verticesToAdd = new VertexPositionTexture[] {
                new VertexPositionTexture(new Vector3(-WHEEL_BACK_SIZE_X / 2.0f, -WHEEL_BACK_SIZE_X / (2.0f * TextureCoordinates.WHEEL_FRONT.ratio()), 0),
                    new Vector2(TextureCoordinates.WHEEL_FRONT.left, TextureCoordinates.WHEEL_FRONT.bottom)),
                new VertexPositionTexture(new Vector3(-WHEEL_BACK_SIZE_X / 2.0f, WHEEL_BACK_SIZE_X / (2.0f * TextureCoordinates.WHEEL_FRONT.ratio()), 0),
                    new Vector2(TextureCoordinates.WHEEL_FRONT.left, TextureCoordinates.WHEEL_FRONT.top)),
                new VertexPositionTexture(new Vector3(WHEEL_BACK_SIZE_X / 2.0f, -WHEEL_BACK_SIZE_X / (2.0f * TextureCoordinates.WHEEL_FRONT.ratio()), 0),
                    new Vector2(TextureCoordinates.WHEEL_FRONT.right, TextureCoordinates.WHEEL_FRONT.bottom)),
                new VertexPositionTexture(new Vector3(WHEEL_BACK_SIZE_X / 2.0f, WHEEL_BACK_SIZE_X / (2.0f * TextureCoordinates.WHEEL_FRONT.ratio()), 0),
                    new Vector2(TextureCoordinates.WHEEL_FRONT.right, TextureCoordinates.WHEEL_FRONT.top))
            };
            this.frontWheelSprite = new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 });

            // Pole
            verticesToAdd = new VertexPositionTexture[] {
                new VertexPositionTexture(new Vector3(-POLE_SIZE_X / 2.0f, -POLE_SIZE_X/(2.0f*TextureCoordinates.POLE.ratio()), 0),
                    new Vector2(TextureCoordinates.POLE.left, TextureCoordinates.POLE.bottom)),
                new VertexPositionTexture(new Vector3(-POLE_SIZE_X / 2.0f, POLE_SIZE_X/(2.0f*TextureCoordinates.POLE.ratio()), 0),
                    new Vector2(TextureCoordinates.POLE.left, TextureCoordinates.POLE.top)),
                new VertexPositionTexture(new Vector3(POLE_SIZE_X / 2.0f, -POLE_SIZE_X/(2.0f*TextureCoordinates.POLE.ratio()), 0),
                    new Vector2(TextureCoordinates.POLE.right, TextureCoordinates.POLE.bottom)),
                new VertexPositionTexture(new Vector3(POLE_SIZE_X / 2.0f, POLE_SIZE_X/(2.0f*TextureCoordinates.POLE.ratio()), 0),
                    new Vector2(TextureCoordinates.POLE.right, TextureCoordinates.POLE.top))
            };
            this.poleSprite = new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 });
            // drawLevel reads this size: pole height is POLE_SIZE_X/ratio, and the pole is lifted
            // by half of it.
            this.poleSprite.setSize(new Vector2D(POLE_SIZE_X, POLE_SIZE_X / TextureCoordinates.POLE.ratio()));

            // Background back
            verticesToAdd = new VertexPositionTexture[] {
                new VertexPositionTexture(new Vector3(-1.5f, -1, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_BACK.left, TextureCoordinates.BACKGROUND_BACK.bottom)),
                new VertexPositionTexture(new Vector3(-1.5f, 1, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_BACK.left, TextureCoordinates.BACKGROUND_BACK.top)),
                new VertexPositionTexture(new Vector3(1.5f, -1, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_BACK.right, TextureCoordinates.BACKGROUND_BACK.bottom)),
                new VertexPositionTexture(new Vector3(1.5f, 1, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_BACK.right, TextureCoordinates.BACKGROUND_BACK.top))
            };
            // A fixed 3 by 2 quad centred on the origin; drawBackgrounds moves it to the camera's
            // look-at point.
            this.backgroundBack = new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 });
            // Matches the vertex extents above: x from -1.5 to 1.5 and y from -1 to 1.
            this.backgroundBack.setSize(new Vector2D(3, 2));

            // Background middle
            verticesToAdd = new VertexPositionTexture[] {
                new VertexPositionTexture(new Vector3(-TextureCoordinates.BACKGROUND_MIDDLE.ratio(), 0, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_MIDDLE.left, TextureCoordinates.BACKGROUND_MIDDLE.bottom)),
                new VertexPositionTexture(new Vector3(-TextureCoordinates.BACKGROUND_MIDDLE.ratio(), 2, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_MIDDLE.left, TextureCoordinates.BACKGROUND_MIDDLE.top)),
                new VertexPositionTexture(new Vector3(TextureCoordinates.BACKGROUND_MIDDLE.ratio(), 0, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_MIDDLE.right, TextureCoordinates.BACKGROUND_MIDDLE.bottom)),
                new VertexPositionTexture(new Vector3(TextureCoordinates.BACKGROUND_MIDDLE.ratio(), 2, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_MIDDLE.right, TextureCoordinates.BACKGROUND_MIDDLE.top))
            };
            // Spans x from -ratio to +ratio and y from 0 to 2, so the bottom edge lies on the
            // node's position and the width is 2·ratio.
            this.backgroundMiddle = new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 });

            // Background front
            verticesToAdd = new VertexPositionTexture[] {
                new VertexPositionTexture(new Vector3(-TextureCoordinates.BACKGROUND_FRONT.ratio(), 0, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_FRONT.left, TextureCoordinates.BACKGROUND_FRONT.bottom)),
                new VertexPositionTexture(new Vector3(-TextureCoordinates.BACKGROUND_FRONT.ratio(), 2, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_FRONT.left, TextureCoordinates.BACKGROUND_FRONT.top)),
                new VertexPositionTexture(new Vector3(TextureCoordinates.BACKGROUND_FRONT.ratio(), 0, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_FRONT.right, TextureCoordinates.BACKGROUND_FRONT.bottom)),
                new VertexPositionTexture(new Vector3(TextureCoordinates.BACKGROUND_FRONT.ratio(), 2, 0),
                    new Vector2(TextureCoordinates.BACKGROUND_FRONT.right, TextureCoordinates.BACKGROUND_FRONT.top))
            };
            // Same layout as the middle layer, cut from the BACKGROUND_FRONT region.
            this.backgroundFront = new engine.scene.SceneNode(verticesToAdd, new short[] { 0, 1, 2, 3 });
        }

        /// <summary>
        /// Takes its limits from the current camera instead of a level, then resets zoom mode and
        /// the camera the same way loadLevel does.
        /// </summary>
        public void reloadLevel()
        {
            RectF levelBoardsArea = camera.getLimits();

            this.zoomModeEnabled = false;
            camera = new Camera();
            camera.setLimitsAndLookAll(levelBoardsArea, videoDriver.getScreenRatio());
        }

        /// <summary>
        /// Both vectors must be non-null. The remaining arguments go unchanged to lookAtSmooth,
        /// together with the zoom flag and the current screen ratio.
        /// </summary>
        public void updateCamera(Vector2D refPos, Vector2D refVel, float displacementFactorX, float dt, float filterK, float zoomRatio)
        {
            if (refPos == null)
            {
                throw new ArgumentNullException("RefPos cannot be null!");
            }
            if (refVel == null)
            {
                throw new ArgumentNullException("RefVel cannot be null!");
            }

            camera.lookAtSmooth(refPos, refVel, displacementFactorX, dt, filterK, zoomRatio, this.zoomModeEnabled, this.videoDriver.getScreenRatio());
        }

        public void updateCamera()
        {
        }

        /// <summary>
        /// Takes effect on the next updateCamera call. It stays set until loadLevel or reloadLevel
        /// clears it.
        /// </summary>
        public void setZoomMode(bool enabled)
        {
            this.zoomModeEnabled = enabled;
        }


        // ******* //
        // Drawing //
        // ******* //
        private void drawBackgrounds(Level level)
        {
            // The SpriteBatch path copies a fixed pixel rectangle of the shared texture onto an
            // 800 by 480 destination. The other path centres backgroundBack on the camera's
            // look-at point, so it stays still on screen.
            if (MainConfig.shouldDrawWithSpriteBatch("backgroundBack"))
            {
                SpriteBatch mSpriteBatch = (System.Windows.Application.Current as BikeraceWP.App).spriteBatch;
                Texture2D referenceTexture = (System.Windows.Application.Current as BikeraceWP.App).texture;
                mSpriteBatch.Draw(
                    referenceTexture,
                    new Rectangle(0, 0, 800, 480),
                    new Rectangle(3, 1286, 960, 640),
                    Color.White);
            }
            else
            {
                this.backgroundBack.position = camera.getLookAtPosition();
                this.backgroundBack.draw(camera, true, false);
            }

            BikeraceWP.common.RectF levelArea = level.getBoards().getArea();
            BikeraceWP.common.RectF cameraLimits = camera.getLimits();
            // The distance sets the parallax: a layer's position is divided by it. For example,
            // with the camera at x = 12, the middle layer (16) moves to -0.75 and the front layer
            // (6) to -2.
            this.drawPeriodicBackground(16, this.backgroundMiddle, TextureCoordinates.BACKGROUND_MIDDLE, levelArea, cameraLimits);
            this.drawPeriodicBackground(6, this.backgroundFront, TextureCoordinates.BACKGROUND_FRONT, levelArea, cameraLimits);
        }

        /// <summary>
        /// Only GIRL and ACROBATIC have their own sprites. Every other bike type uses the regular
        /// bike sprite.
        /// </summary>
        private engine.scene.SceneNode getBikeSprite(Bike bike)
        {
            Bike.BikeType bikeType = bike.getType();

            switch (bikeType)
            {
                case Bike.BikeType.GIRL:
                    return this.bikeGirlSprite;
                case Bike.BikeType.ACROBATIC:
                    return this.bikeAcrobaticSprite;
            }

            // Default case
            return this.bikeRegularSprite;
        }

        /// <summary>
        /// The wheels are drawn first so the body covers them. When the bike has crashed, the
        /// explosion is drawn at the chassis position in place of the body, while the wheels are
        /// still drawn.
        /// </summary>
        private void drawBike(Bike bike)
        {
            Bike.BikeType bikeType = bike.getType();

            this.backWheelSprite.setPosition(bike.bodyWheelBack.position);
            this.backWheelSprite.setRotation(bike.bodyWheelBack.rotationAngle);
            this.backWheelSprite.draw(camera, false, false);

            this.frontWheelSprite.setPosition(bike.bodyWheelFront.position);
            this.frontWheelSprite.setRotation(bike.bodyWheelFront.rotationAngle);
            this.frontWheelSprite.draw(camera, false, false);


            this.bikeToDrawSprite = this.getBikeSprite(bike);

            if (bike.hasCrashed())
            {
                this.explosionSprite.setPosition(bike.bodyChassis.position);
                this.explosionSprite.draw(camera);
            }
            else
            {
                bikeToDrawSprite.setPosition(bike.bodyChassis.position);
                // The chassis angle is converted from radians to degrees before being passed to
                // setRotation.
                bikeToDrawSprite.setRotation(MathHelper.ToDegrees(bike.getAngleRadians()));
                bikeToDrawSprite.draw(camera, false, false);
            }
        }

        /// <summary>
        /// Places one parallax layer from the camera scale and look-at point, then either tiles it
        /// across the screen with SpriteBatch or sizes and draws it as a scene node.
        /// </summary>
        private void drawPeriodicBackground(float distance, engine.scene.SceneNode backgroundSceneNode, BikeraceWP.common.RectF backgroundRectangle, BikeraceWP.common.RectF levelLimits, BikeraceWP.common.RectF cameraLimits)
        {
            float screenRatio = 2.0081744f;

            // With scale 1 this is 1 for any distance. With scale 2 it is 17/16 = 1.0625 at
            // distance 16 and 7/6 ≈ 1.167 at distance 6, so far layers change size less than near
            // ones.
            float distanceToCamera = (camera.getScale() + distance - 1) / distance;

            // Stays at middle-height if the map is below ground (stage 4, for instance)
            float bottomLimit = camera.getScale() + cameraLimits.bottom - 0.2f;
            // bottomLimit is scale + limits.bottom - 0.2, lowered to the camera's y whenever the
            // camera looks lower than that.
            if (camera.getLookAtPosition().y < bottomLimit) bottomLimit = camera.getLookAtPosition().y;

            // x moves at 1/distance of the camera's speed. y offsets the layer by distanceToCamera
            // and the camera's height, both scaled by 1/distance.
            Vector2D layerPosition = new Vector2D(-camera.getLookAtPosition().x / distance, -distanceToCamera - camera.getLookAtPosition().y / distance + bottomLimit / distance);

            if (MainConfig.shouldDrawWithSpriteBatch("periodicBackground"))
            {
                // The projection scale and vertical offset both shrink by distanceToCamera, so
                // farther or more distant layers appear smaller.
                Vector2 basePosition = this.videoDriver.project2(layerPosition, camera, 1f / distanceToCamera, new Vector2D(0, 240 * screenRatio / distanceToCamera));
                
                SpriteBatch mSpriteBatch = (System.Windows.Application.Current as BikeraceWP.App).spriteBatch;
                Texture2D referenceTexture = (System.Windows.Application.Current as BikeraceWP.App).texture;

                // The tiling step below equals imgWidth × 1835, and the layer height is imgHeight
                // × 640. Tiles therefore meet edge to edge when the source region is 1835 pixels
                // wide.
                float imgWidth = screenRatio * 240 * 2.8789062f / (1835f * distanceToCamera);
                float imgHeight = 240 * screenRatio / (640f * distanceToCamera);

                // Moves the start left one tile at a time until it is below 0, so the first copy
                // covers the left edge of the screen.
                while (basePosition.X >= 0)
                    basePosition.X -= screenRatio * 2.8789062f * (1f / distanceToCamera) * 240;

                // Draws copies stepping right until X passes 800. With distanceToCamera 1, a step
                // is about 2.008 × 2.879 × 240 ≈ 1387 pixels, so one or two copies are drawn.
                while (basePosition.X <= 800)
                {
                    mSpriteBatch.Draw(
                        referenceTexture,
                        basePosition,
                        RectFToRectangle(backgroundRectangle),
                        Color.White,
                        0, // rotation
                        Vector2.Zero, // origin of the sprite
                        new Vector2(imgWidth, imgHeight), // scale
                        SpriteEffects.None,
                        0);

                    basePosition.X += screenRatio * 2.8789062f * (1f / distanceToCamera) * 240;
                }                
            }
            else
            {
                // The scene-node path scales the layer by the same factors and sets its width to
                // the level width divided by distanceToCamera.
                backgroundSceneNode.setScale(new Vector2D(screenRatio * 2.8789062f * 640 / (3670f * distanceToCamera), screenRatio / (2 * distanceToCamera)));
                backgroundSceneNode.setPosition(layerPosition);
                backgroundSceneNode.setSize(new Vector2D(levelLimits.width() / distanceToCamera, -1));
                backgroundSceneNode.draw(camera, false, true);
            }
        }

        /// <summary>
        /// The SpriteBatch path draws each board as a stretched, rotated BOARD texture strip
        /// between its projected endpoints. The scene-node path draws the prebuilt mesh and then
        /// places the finish flag and pole at the last board.
        /// </summary>
        private void drawLevel(Level level)
        {
            if (MainConfig.shouldDrawWithSpriteBatch("level"))
            {
                SpriteBatch mSpriteBatch = (System.Windows.Application.Current as BikeraceWP.App).spriteBatch;
                Texture2D referenceTexture = (System.Windows.Application.Current as BikeraceWP.App).texture;

                float angleDiff = 0;

                float lineWidthModifier;

                // The track height scale shrinks as the camera scale grows. At scale 1 it is 0.05
                // × 480/212 ≈ 0.1132.
                float trackRatio = 1 / camera.getScale() * 0.05f * 480f / 212f;

                for (int i = 0; i < level.getBoards().getNumBoards(); i++)
                {
                    Board board = level.getBoards().getBoard(i);

                    Board nextBoard;
                    if (i < level.getBoards().getNumBoards() - 1)
                        nextBoard = level.getBoards().getBoard(i + 1);
                    else
                        nextBoard = null;

                    // The angle change to the next board lengthens the strip to cover the joint.
                    // The last board gets a difference of 0.
                    if (nextBoard != null)
                        angleDiff = nextBoard.getAngleDegrees() - board.getAngleDegrees();
                    else
                        angleDiff = 0;

                    // Differences from 0 to 90 degrees map linearly to 0.01 through 0.05; for
                    // example, 45 gives 0.03. Negative or larger differences add nothing.
                    if (angleDiff >= 0 && angleDiff <= 90)
                    {
                        lineWidthModifier = 0.01f + 0.04f * angleDiff / 90;
                    }
                    else
                    {
                        lineWidthModifier = 0;
                    }

                    Vector2 v1 = this.videoDriver.project(board.v1, camera, 1f / camera.getScale());
                    Vector2 v2 = this.videoDriver.project(board.v2, camera, 1f / camera.getScale());

                    // The projected length plus the joint extension, divided by the source width
                    // in pixels, gives the horizontal stretch. The strip starts at v1 and is
                    // rotated by the negated board angle.
                    float horizontalScale = (Vector2.Distance(v1, v2) + 240 * lineWidthModifier * trackRatio / 2) / RectFToRectangle(TextureCoordinates.BOARD).Width;

                    mSpriteBatch.Draw(
                        referenceTexture,
                        v1,
                            RectFToRectangle(TextureCoordinates.BOARD),
                        Color.White,
                        -board.getAngleRadians(), // rotation
                        Vector2.Zero, // origin of the sprite
                        new Vector2(horizontalScale, trackRatio), // scale
                        SpriteEffects.None,
                        0);
                }
            }
            else
            {
                for (int i = 0; i < levelSceneNode.Count; i++)
                {
                    levelSceneNode[i].draw(camera, false, false);
                }

                // The last board's v1 is the anchor for the flag and pole, so this path needs at
                // least one board to read index count - 1.
                Board lastBoard = level.getBoards().getBoard(level.getBoards().getNumBoards() - 1);

                // The flag sits half its width to the right of v1. It is raised above the pole's
                // height by a further 0.05 plus two thirds of its own height.
                this.flagSprite.setPosition(new Vector2D((this.flagSprite.size.x / 2.0f), -0.05f - this.poleSprite.size.y - (this.flagSprite.size.y * 2.0f / 3.0f)).add(lastBoard.v1));
                this.flagSprite.draw(camera);
                // The pole quad is centred on its position, so shifting it by half its height puts
                // its bottom edge at v1's y.
                this.poleSprite.setPosition(new Vector2D(0f, -this.poleSprite.size.y / 2.0f).add(lastBoard.v1));
                this.poleSprite.draw(camera, false, false);
            }
        }

        /// <summary>
        /// Converts normalized texture coordinates to pixels by treating the shared texture as 2048
        /// pixels in each direction, rounding each value. For example, left 0.25 and width 0.1 give
        /// x 512 and width 205.
        /// </summary>
        private Rectangle RectFToRectangle(BikeraceWP.common.RectF rectf)
        {
            return new Rectangle(
                (int)Math.Round(rectf.left * 2048f),
                (int)Math.Round(rectf.top * 2048f),
                (int)Math.Round(rectf.width() * 2048f),
                (int)Math.Round(rectf.height() * 2048f)
                );
        }

        private void drawOverlay(Bike playerBike, int numLifes, int maxLifes)
        {
        }

        /// <summary>
        /// Passes the VideoDriver's screen size through unchanged.
        /// </summary>
        public Vector2 getScreenSize()
        {
            return videoDriver.getScreenSize();
        }
    }
}
