/*
 * Builds the eight Level objects of this world from literal geometry. createLevels calls the eight
 * private builders in order and returns their results as an array. Each builder creates its own
 * LevelBoards, fills it through a fixed sequence of LevelBoardsBuilder calls, and wraps it with a
 * three-value stopperTimes array in a new Level. The calls are addBoards with Vector2D arrays,
 * roundBoards, and addBoardsInCircle or addBoardsInElipse with a template Board from makeBoard.
 * The LevelBoards is shared only by the calls inside one builder, and they run in source order, so
 * later steps act on whatever earlier ones appended. createLevel4 relies on that order directly by
 * reading boards.getLastBoard().
 */
using System;
using BikeraceWP.bikerace;
using BikeraceWP.common;

namespace BikeraceWP.levels
{
    /// <summary>
    /// Has no fields, only static builders, so nothing persists between calls; every Level it
    /// returns comes from the literal numbers in the methods below.
    /// </summary>
    class LevelFactoryWorld3
    {
        /// <summary>
        /// Index i of the result holds createLevel(i + 1), so index 0 is level 1 and index 7 is
        /// level 8. Each call runs all eight builders again, and each builder allocates its own
        /// LevelBoards and Level, so two calls yield separate objects with equal geometry.
        /// Reordering this list changes which layout sits at which index.
        /// </summary>
        public static Level[] createLevels()
        {
            return new Level[] {
                 createLevel1(),
                 createLevel2(),
                 createLevel3(),
                 createLevel4(),
                 createLevel5(),
                 createLevel6(),
                 createLevel7(),
                 createLevel8()
            };
        }

        /// <summary>
        /// Appends four stages to one LevelBoards in this order: the starting_points path with its
        /// rounding pass, the long world1_1 staircase with its own rounding pass, a 25-step circle
        /// from a template board, and the closing world1_3 path.
        /// </summary>
        private static Level createLevel1()
        {
            // The values fall from 27 to 20 to 17.5. Every level in this file lists its three
            // values in decreasing order, and the array goes to the Level constructor unchanged.
            float[] stopperTimes = { 27, 20, 17.5f };
            LevelBoards boards = new LevelBoards();
            // After (0, 0) and (3, 0), the pair (0.4, 3), (2, 0) appears three times, for eight
            // entries in all, so editing one copy breaks that repetition.
            Vector2D[] starting_points = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(3, 0),
                                      new Vector2D(0.4f, 3),
                                      new Vector2D(2, 0),
                                      new Vector2D(0.4f, 3),
                                      new Vector2D(2, 0),
                                      new Vector2D(0.4f, 3),
                                      new Vector2D(2, 0),
                                  };
            LevelBoardsBuilder.addBoards(boards, starting_points);
            // boards.getNumBoards() is evaluated here, so the count passed is what the first
            // addBoards left in boards. It is not the later total after world1_1 and the circle
            // are appended.
            LevelBoardsBuilder.roundBoards(boards, boards.getNumBoards(), 1.6f, 0.14959966f);

            // Holds 83 entries. A leading (0, 0) is followed by 35 pairs whose x step grows by
            // 0.01 from 0.05 to 0.39, each followed by (0, -0.15). Then come five wider steps of
            // 0.5, 0.7, 1, 1.3 and 1.9, each with the same (0, -0.15), and finally (7, 0) and (1,
            // 1). The forty (0, -0.15) entries sum to -6.0 in y, and the x steps before (7, 0) sum
            // to 7.7 + 5.4 = 13.1.
            Vector2D[] world1_1 = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(0.05f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.06f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.07f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.08f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.09f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.1f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.11f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.12f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.13f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.14f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.15f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.16f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.17f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.18f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.19f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.2f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.21f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.22f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.23f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.24f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.25f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.26f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.27f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.28f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.29f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.3f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.31f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.32f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.33f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.34f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.35f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.36f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.37f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.38f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.39f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.5f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(0.7f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(1, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(1.3f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(1.9f, 0),
                                      new Vector2D(0, -0.15f),
                                      new Vector2D(7, 0),
                                      new Vector2D(1, 1),
                                      };


            LevelBoardsBuilder.addBoards(boards, world1_1);
            // Passes a fixed 2 instead of the running count used for the first stage. It runs
            // right after world1_1 is appended and before the circle is added.
            LevelBoardsBuilder.roundBoards(boards, 2, 1, 0.14959966f);


            Board snakeLikeTorusBuildingBoard = LevelBoardsBuilder.makeBoard(4.0f, 2, 5, 2);
            // Math.PI is a double, so the product is computed in double and then narrowed to
            // float; 1.6f * Math.PI is about 5.027. Every circle and ellipse call in this file
            // builds its angle argument with the same cast.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, snakeLikeTorusBuildingBoard, 1.0f, (float)(1.6f * Math.PI));

            // Starts with two y-only entries, (0, -3) and (0, -2.5), before (4, 0) and the closing
            // (10, 0). The rounding pass after it uses 3 and 2.
            Vector2D[] world1_3 = { 
                                      new Vector2D(0, -3),
                                      new Vector2D(0, -2.5f),
                                      new Vector2D(4, 0),
                                      new Vector2D(10, 0), // Koniec
                                  };

            LevelBoardsBuilder.addBoards(boards, world1_3);
            LevelBoardsBuilder.roundBoards(boards, 3, 2, 0.14959966f);
            // Hands over the filled boards together with the stopper array; the builder does
            // nothing more with boards after this point.
            return new Level(boards, stopperTimes);
        }

        /// <summary>
        /// Interleaves three ellipse rings with three short paths, each ring followed by its path
        /// and a rounding pass. The three groups are scaled by 1, 1.5 and 2.
        /// </summary>
        private static Level createLevel2()
        {
            float[] stopperTimes = { 28, 19, 16 };
            LevelBoards boards = new LevelBoards();
            // world1_4 and world1_5 are added back to back before any rounding, so getNumBoards()
            // is read only after both arrays are in.
            Vector2D[] world1_4 = { 
                                      new Vector2D(-0.5f, -0),
                                      new Vector2D(2, 0),
                                      new Vector2D(1, 1.9f),
                                  };
            LevelBoardsBuilder.addBoards(boards, world1_4);

            Vector2D[] world1_5 = { 
                                      new Vector2D(1.5f,1.2f),
                                      new Vector2D(2.5f, -2),
                                      new Vector2D(3,0),
                                      new Vector2D(1,1),
                                  };
            LevelBoardsBuilder.addBoards(boards, world1_5);
            LevelBoardsBuilder.roundBoards(boards, boards.getNumBoards(), 1.0f, 0.14959966f);

            // The building templates follow one rule. Their first point is (0.9, 0.8) scaled by 1,
            // 1.5 and 2, giving (1.35, 1.2) and (1.8, 1.6), and their second point is the first
            // plus (1, 1). The fourth ellipse argument (1.0, 1.5, 2.0) and the first entry of each
            // following path use the same factors: (0.32, -0.68) becomes (0.48, -1.02) and (0.64,
            // -1.36). Changing one ring's scale alone breaks that proportion across the three
            // groups.
            Board building = LevelBoardsBuilder.makeBoard(0.9f, 0.8f, 1.9f, 1.8f);
            // addBoardsInElipse takes one more float than addBoardsInCircle. In this level that
            // extra value is 2.0 for all three rings.
            LevelBoardsBuilder.addBoardsInElipse(boards, 25, building, 1.0f, (float)(1.6f * Math.PI), 2.0f);

            Vector2D[] world1_6 = { 
                                      new Vector2D(0.32f,-0.68f),
                                      new Vector2D(1, -1),
                                      new Vector2D(3,0),
                                      new Vector2D(1,1),
                                  };
            LevelBoardsBuilder.addBoards(boards, world1_6);
            LevelBoardsBuilder.roundBoards(boards, 3, 1, 0.14959966f);

            // The scale-1.5 member: 0.9 * 1.5 = 1.35 and 0.8 * 1.5 = 1.2, and the second point is
            // each plus 1.
            building = LevelBoardsBuilder.makeBoard(1.35f, 1.2f, 2.35f, 2.2f);
            LevelBoardsBuilder.addBoardsInElipse(boards, 25, building, 1.5f, (float)(1.6f * Math.PI), 2.0f);

            Vector2D[] world1_7 = { 
                                      new Vector2D(0.48f,-1.02f),
                                      new Vector2D(1, -1),
                                      new Vector2D(3,0),
                                      new Vector2D(1,1),
                                  };
            LevelBoardsBuilder.addBoards(boards, world1_7);
            LevelBoardsBuilder.roundBoards(boards, 3, 1, 0.14959966f);

            // The scale-2 member: 0.9 * 2 = 1.8 and 0.8 * 2 = 1.6, again with the second point one
            // unit further in x and y.
            building = LevelBoardsBuilder.makeBoard(1.8f, 1.6f, 2.8f, 2.6f);
            LevelBoardsBuilder.addBoardsInElipse(boards, 25, building, 2.0f, (float)(1.6f * Math.PI), 2.0f);

            Vector2D[] world1_8 = { 
                                      new Vector2D(0.64f,-1.36f),
                                      new Vector2D(1, -1),
                                      new Vector2D(3,0),
                                      new Vector2D(1,1),
                                  };
            LevelBoardsBuilder.addBoards(boards, world1_8);
            LevelBoardsBuilder.roundBoards(boards, 3, 1, 0.14959966f);

            // No rounding pass follows world1_9. Like the last array of every level in this file,
            // it ends with a (10, 0) entry.
            Vector2D[] world1_9 = { 
                                      new Vector2D(8, 4),
                                      new Vector2D(4, 0),
                                      new Vector2D(10, 0),
                                  };
            LevelBoardsBuilder.addBoards(boards, world1_9);

            return new Level(boards, stopperTimes);
        }

        /// <summary>
        /// Built mostly from circle calls: an opening 1.25π arc, seven alternating arcs from two
        /// reused template boards, and a closing 0.5π arc, followed by one short path.
        /// </summary>
        private static Level createLevel3()
        {
            float[] stopperTimes = { 30, 24, 20 };
            LevelBoards boards = new LevelBoards();

            // Has only two entries, (14, 0) and (4, 0), and no rounding pass follows it.
            Vector2D[] world1_01 = { 
                                      new Vector2D(14,-0),
                                      new Vector2D(4, 0),
                                  };
            LevelBoardsBuilder.addBoards(boards, world1_01);

            // -0.0f compares equal to 0 in float arithmetic, so this template's first coordinate
            // behaves as zero.
            Board first_block_of_boards = LevelBoardsBuilder.makeBoard(-0.0f, 0, 1.0f, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, first_block_of_boards, 3f, (float)(1.25f * Math.PI));

            // ten_block_of_boards_1 and ten_block_of_boards_2 are each made once and passed to
            // several calls. _1 is used four times, with 1 and 1.5π. _2 is used three times, with
            // 0.5π, 2.5 the first time and 3 afterwards. Reassigning either variable between these
            // calls would change every later use.
            Board ten_block_of_boards_1 = LevelBoardsBuilder.makeBoard(-0.9f, -0.8f, -2.2f, -2);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, ten_block_of_boards_1, 1f, (float)(1.5f * Math.PI));

            Board ten_block_of_boards_2 = LevelBoardsBuilder.makeBoard(-0.6f, 1, -1.6f, 2);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, ten_block_of_boards_2, 2.5f, (float)(0.5f * Math.PI));

            // The order runs _1, _2, _1, _2, _1, _2, _1, so the 1.5π and 0.5π arcs take turns.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, ten_block_of_boards_1, 1f, (float)(1.5f * Math.PI));

            LevelBoardsBuilder.addBoardsInCircle(boards, 25, ten_block_of_boards_2, 3f, (float)(0.5f * Math.PI));
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, ten_block_of_boards_1, 1f, (float)(1.5f * Math.PI));
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, ten_block_of_boards_2, 3f, (float)(0.5f * Math.PI));

            LevelBoardsBuilder.addBoardsInCircle(boards, 25, ten_block_of_boards_1, 1f, (float)(1.5f * Math.PI));

            // Reuses the variable with a new template from (-7, 0) to (-6, -1); the board built
            // for the first arc is no longer referenced here.
            first_block_of_boards = LevelBoardsBuilder.makeBoard(-7.0f, 0, -6, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, first_block_of_boards, 3f, (float)(0.5f * Math.PI));

            // Extra_boards
            Vector2D[] world1_10 = { 
                                      new Vector2D(16.7f, 1.5f),
                                      new Vector2D(0.1f, 0),
                                      new Vector2D(10, 0),
                                  };
            // The closing path starts at (16.7, 1.5), with a short (0.1, 0) entry before the final
            // (10, 0).
            LevelBoardsBuilder.addBoards(boards, world1_10);

            return new Level(boards, stopperTimes);
        }

        /// <summary>
        /// Appends a rounded lead-in, a row of teeth from two reused arrays, and an ellipse. It
        /// then adds a mouth path derived from the ellipse's last board, a circle aligned with that
        /// path, and a closing path.
        /// </summary>
        private static Level createLevel4()
        {
            float[] stopperTimes = { 28, 20, 16 };
            LevelBoards boards = new LevelBoards();

            // Same shape as createLevel2's world1_4, except that the second entry is 2.2 instead
            // of 2.
            Vector2D[] world1_11 = { 
                                      new Vector2D(-0.5f, -0),
                                      new Vector2D(2.2f, 0),
                                      new Vector2D(1, 1.9f),
                                  };

            LevelBoardsBuilder.addBoards(boards, world1_11);
            LevelBoardsBuilder.roundBoards(boards, 2, 1, 0.14959966f);


            // teethBuildingBlock1 is appended three times and teethBuildingBlock2 twice, in strict
            // alternation with block1 first and last. Only the block2 appends are followed by
            // roundBoards(boards, 2, 0.9f, ...). The same array instances are passed each time, so
            // editing either literal changes every tooth.
            Vector2D[] teethBuildingBlock1 = { 
                                      new Vector2D(2, 0.4f),
                                      new Vector2D(0, 1),
                                      new Vector2D(2, 0),
                                  };

            LevelBoardsBuilder.addBoards(boards, teethBuildingBlock1);

            Vector2D[] teethBuildingBlock2 = { 
                                      new Vector2D(0, -0),
                                      new Vector2D(0.9f, 0),
                                      new Vector2D(1, 1.9f),
                                  };

            LevelBoardsBuilder.addBoards(boards, teethBuildingBlock2);
            LevelBoardsBuilder.roundBoards(boards, 2, 0.9f, 0.14959966f);

            LevelBoardsBuilder.addBoards(boards, teethBuildingBlock1);

            LevelBoardsBuilder.addBoards(boards, teethBuildingBlock2);
            LevelBoardsBuilder.roundBoards(boards, 2, 0.9f, 0.14959966f);

            LevelBoardsBuilder.addBoards(boards, teethBuildingBlock1);

            Board firstboard = LevelBoardsBuilder.makeBoard(0, 0, 3, 0);
            // Both the third argument (-3) and the angle are negative; -0.4f * Math.PI is about
            // -1.257.
            LevelBoardsBuilder.addBoardsInElipse(boards, 25, firstboard, -3f, (float)(-0.4f * Math.PI), 2);

            // getLastBoard() returns whatever the ellipse call above left at the end of boards, so
            // mouth depends on that call's parameters. Inserting another add call between them
            // would change mouth.
            Board lastBoard = boards.getLastBoard();
            // The second entry is seven times the last board's v2 - v1 difference. For example, a
            // last board from (1, 2) to (1.5, 2.2) gives 7 * (0.5, 0.2) = (3.5, 1.4).
            Vector2D[] mouth = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(7*(lastBoard.v2.x - lastBoard.v1.x), 7*(lastBoard.v2.y - lastBoard.v1.y)),
                                  };
            LevelBoardsBuilder.addBoards(boards, mouth);

            // The circle template runs from (0, 0) to mouth[1], so it points the same way as that
            // last board and is seven times as long. With the example above, it would end at (3.5,
            // 1.4).
            firstboard = LevelBoardsBuilder.makeBoard(0, 0, mouth[1].x, mouth[1].y);

            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, 2f, (float)(0.8f * Math.PI));

            Vector2D[] world1_12 = { 
                                      new Vector2D(4.5f, 2.7f),
                                      new Vector2D(3, 0),
                                      new Vector2D(10, 0), // Koniec
                                  };

            LevelBoardsBuilder.addBoards(boards, world1_12);

            return new Level(boards, stopperTimes);

        }

        /// <summary>
        /// Repeats one unit three times. Each unit is a three-entry path rounded with the running
        /// count, a 0.5π circle from makeBoard(0, 0, 2, -1), and two two-entry arrays. The snake2
        /// section and a shorter tail of the same kinds of steps follow.
        /// </summary>
        private static Level createLevel5()
        {
            float[] stopperTimes = { 32, 24, 20.5f };
            LevelBoards boards = new LevelBoards();

            Vector2D[] world2_2 = { 
                                      new Vector2D(-0.5f, 0),
                                      new Vector2D(2, 0),
                                      new Vector2D(2, -1),
                                  };

            LevelBoardsBuilder.addBoards(boards, world2_2);
            // getNumBoards() is read afresh at each of the three rounding calls in this level, so
            // each one gets the count at its own point in the sequence.
            LevelBoardsBuilder.roundBoards(boards, boards.getNumBoards(), 1.6f, 0.14959966f);

            // The end point (2, -1) equals the last entry of world2_2. The same pairing follows
            // world2_5, world2_8, world2_9 and world2_10, which each end in (2, -1); createLevel4
            // makes this link explicit with mouth[1].
            Board firstboard = LevelBoardsBuilder.makeBoard(0, 0, 2, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, 1f, (float)(0.5f * Math.PI));

            Vector2D[] world2_3 = { 
                                      new Vector2D(2, 5),
                                      new Vector2D(0, -2),
                                  };
            // world2_3, (2, 5) and (0, -2), and world2_4, (0, -2) twice, are separate addBoards
            // calls. The second unit uses (2, 4.7) and (0, -1) in their place.
            LevelBoardsBuilder.addBoards(boards, world2_3);

            Vector2D[] world2_4 = { 
                                      new Vector2D(0, -2),
                                      new Vector2D(0, -2),
                                  };

            LevelBoardsBuilder.addBoards(boards, world2_4);

            Vector2D[] world2_5 = { 
                                      new Vector2D(2, 1.7f),
                                      new Vector2D(2, 0),
                                      new Vector2D(2, -1),
                                  };

            // world2_5 and world2_8 hold identical values.
            LevelBoardsBuilder.addBoards(boards, world2_5);
            LevelBoardsBuilder.roundBoards(boards, boards.getNumBoards(), 1.6f, 0.14959966f);

            firstboard = LevelBoardsBuilder.makeBoard(0, 0, 2, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, 1f, (float)(0.5f * Math.PI));

            Vector2D[] world2_6 = { 
                                      new Vector2D(2, 4.7f),
                                      new Vector2D(0, -2),
                                  };
            LevelBoardsBuilder.addBoards(boards, world2_6);

            Vector2D[] world2_7 = { 
                                      new Vector2D(0, -1),
                                      new Vector2D(0, -2),
                                  };

            LevelBoardsBuilder.addBoards(boards, world2_7);

            Vector2D[] world2_8 = { 
                                      new Vector2D(2, 1.7f),
                                      new Vector2D(2, 0),
                                      new Vector2D(2, -1),
                                  };

            LevelBoardsBuilder.addBoards(boards, world2_8);
            LevelBoardsBuilder.roundBoards(boards, boards.getNumBoards(), 1.6f, 0.14959966f);

            firstboard = LevelBoardsBuilder.makeBoard(0, 0, 2, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, 1f, (float)(0.5f * Math.PI));

            // Holds 24 entries: (2, 1.7) and (2, 0), then ten (0, -0.4) entries alternating with
            // nine (0.4, 0) entries, then (3, 0), (1, 1.7) and (0, 0.7). The ten drops sum to -4.0
            // in y, and the nine steps sum to 3.6 in x.
            Vector2D[] snake2 = { 
                                      new Vector2D(2, 1.7f),
                                      new Vector2D(2, 0),
                                      new Vector2D(0, -0.4f),
                                      new Vector2D(0.4f, 0),
                                      new Vector2D(0, -0.4f),
                                      new Vector2D(0.4f, 0),
                                      new Vector2D(0, -0.4f),
                                      new Vector2D(0.4f, 0),
                                      new Vector2D(0, -0.4f),
                                      new Vector2D(0.4f, 0),
                                      new Vector2D(0, -0.4f),
                                      new Vector2D(0.4f, 0),
                                      new Vector2D(0, -0.4f),
                                      new Vector2D(0.4f, 0),
                                      new Vector2D(0, -0.4f),
                                      new Vector2D(0.4f, 0),
                                      new Vector2D(0, -0.4f),
                                      new Vector2D(0.4f, 0),
                                      new Vector2D(0, -0.4f),
                                      new Vector2D(0.4f, 0),
                                      new Vector2D(0, -0.4f),
                                      new Vector2D(3, 0),
                                      new Vector2D(1, 1.7f),
                                      new Vector2D(0, 0.7f),
                                  };

            LevelBoardsBuilder.addBoards(boards, snake2);
            // The only rounding call in this file whose last argument is 0.16534698f instead of
            // 0.14959966f; its middle value is 0.80.
            LevelBoardsBuilder.roundBoards(boards, 3, 0.80f, 0.16534698f);

            // The template is a vertical segment from (0, 0.85) to (0, 1), 0.15 long, used with
            // 0.8 and 1.55π.
            firstboard = LevelBoardsBuilder.makeBoard(0, 0.85f, 0.0f, 1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, 0.8f, (float)(1.55f * Math.PI));

            Vector2D[] world2_9 = { 
                                      new Vector2D(1.3f, -0.3f),
                                      new Vector2D(3, 0),
                                      new Vector2D(2, -1),
                                  };

            LevelBoardsBuilder.addBoards(boards, world2_9);
            // Uses a fixed 2 and 1 rather than the running count. world2_10 below gets no rounding
            // pass at all.
            LevelBoardsBuilder.roundBoards(boards, 2, 1, 0.14959966f);

            firstboard = LevelBoardsBuilder.makeBoard(0, 0, 2, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, 1f, (float)(0.5f * Math.PI));

            Vector2D[] world2_10 = { 
                                      new Vector2D(2, 1.3f),
                                      new Vector2D(2, 0),
                                      new Vector2D(2, -1),
                                  };

            LevelBoardsBuilder.addBoards(boards, world2_10);

            firstboard = LevelBoardsBuilder.makeBoard(0, 0, 2, -1);
            // Repeats the same template and arguments as the circle before world2_10.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, 1f, (float)(0.5f * Math.PI));

            Vector2D[] world2_11 = { 
                                      new Vector2D(2, 5),
                                      new Vector2D(0, -2),
                                  };
            LevelBoardsBuilder.addBoards(boards, world2_11);

            Vector2D[] world2_12 = { 
                                      new Vector2D(0, -2),
                                      new Vector2D(0, -2),
                                  };

            LevelBoardsBuilder.addBoards(boards, world2_12);

            // Climbs with (0, 2) before the closing (10, 0).
            Vector2D[] world2_13 = { 
                                      new Vector2D(0, 2),
                                      new Vector2D(10, 0),
                                  };
            LevelBoardsBuilder.addBoards(boards, world2_13);

            return new Level(boards, stopperTimes);
        }

        /// <summary>
        /// Opens with a rounded path and five circle arcs of varying template, radius and angle.
        /// Then come two nearly identical sections, each a pair of teeth arrays, a circle and a
        /// path, with a rounded obstacle between them.
        /// </summary>
        private static Level createLevel6()
        {
            float[] stopperTimes = { 32, 24, 20.3f };
            LevelBoards boards = new LevelBoards();

            Vector2D[] world3_1 = { 
                                      new Vector2D(-0.5f, -0),
                                      new Vector2D(2, 0),
                                      new Vector2D(1, 1.8f),
                                  };

            LevelBoardsBuilder.addBoards(boards, world3_1);
            LevelBoardsBuilder.roundBoards(boards, 2, 1, 0.14959966f);

            Board fun1_B = LevelBoardsBuilder.makeBoard(1.5f, 0, 1.0f, -0.3f);
            // The only call in this level with 50 instead of 25 as the first integer argument;
            // -1.2f * Math.PI is about -3.770.
            LevelBoardsBuilder.addBoardsInCircle(boards, 50, fun1_B, 4f, (float)(-1.2f * Math.PI));

            fun1_B = LevelBoardsBuilder.makeBoard(0, 0, -1.0f, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, fun1_B, 1.5f, (float)(1f * Math.PI));

            fun1_B = LevelBoardsBuilder.makeBoard(0, 0, 2, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, fun1_B, 6f, (float)(0.3f * Math.PI));

            fun1_B = LevelBoardsBuilder.makeBoard(-4.4f, -0.5f, -3.4f, -0.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, fun1_B, 6.5f, (float)(0.5f * Math.PI));

            // Uses a negative third argument, -1, with -0.5π. The circle before teeth3 repeats
            // these arguments with a template shifted by 4 in y, from (2, 0) to (3, 1).
            fun1_B = LevelBoardsBuilder.makeBoard(2, -4, 3, -3);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, fun1_B, -1f, (float)(-0.5f * Math.PI));

            // teeth and teeth2 hold the same values as teeth3 and teeth4, and each pair is
            // followed by a circle from makeBoard(0, 0, 3, -3) with 1 and -0.5π. The two sections
            // differ only in what precedes them and in the third entry of world3_2, (2, 3), versus
            // world3_3, (2, 0).
            Vector2D[] teeth = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(2, -2),
                                  };

            LevelBoardsBuilder.addBoards(boards, teeth);

            Vector2D[] teeth2 = { 
                                      new Vector2D(0, 1.5f),
                                      new Vector2D(-2, 2),
                                  };

            LevelBoardsBuilder.addBoards(boards, teeth2);

            fun1_B = LevelBoardsBuilder.makeBoard(0, 0, 3, -3);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, fun1_B, 1f, (float)(-0.5f * Math.PI));

            Vector2D[] world3_2 = { 
                                      new Vector2D(1.5f, -6),
                                      new Vector2D(3, 0),
                                      new Vector2D(2.0f, 3),
                                  };

            LevelBoardsBuilder.addBoards(boards, world3_2);
            LevelBoardsBuilder.roundBoards(boards, 2, 1, 0.14959966f);

            // lastObstacle gets no rounding pass; lastObstacle2 is rounded with 2 and 1 right
            // after it is appended.
            Vector2D[] lastObstacle = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(1, -0.2f),
                                      new Vector2D(1.5f, 0.3f),
                                  };

            LevelBoardsBuilder.addBoards(boards, lastObstacle);

            Vector2D[] lastObstacle2 = { 
                                      new Vector2D(2, -0.4f),
                                      new Vector2D(2, 0),
                                      new Vector2D(2, 3.5f),

                                  };

            LevelBoardsBuilder.addBoards(boards, lastObstacle2);
            LevelBoardsBuilder.roundBoards(boards, 2, 1, 0.14959966f);

            fun1_B = LevelBoardsBuilder.makeBoard(2, 0, 3, 1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, fun1_B, -1f, (float)(-0.5f * Math.PI));

            Vector2D[] teeth3 = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(2, -2),
                                  };

            LevelBoardsBuilder.addBoards(boards, teeth3);

            Vector2D[] teeth4 = { 
                                      new Vector2D(0, 1.5f),
                                      new Vector2D(-2, 2),
                                  };

            LevelBoardsBuilder.addBoards(boards, teeth4);

            fun1_B = LevelBoardsBuilder.makeBoard(0, 0, 3, -3);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, fun1_B, 1f, (float)(-0.5f * Math.PI));

            Vector2D[] world3_3 = { 
                                      new Vector2D(1.5f, -6),
                                      new Vector2D(3, 0),
                                      new Vector2D(2f, 0),
                                  };

            LevelBoardsBuilder.addBoards(boards, world3_3);

            // lastBoardStep and extraBoard both start with (0, 0), and extraBoard ends with the
            // closing (10, 0).
            Vector2D[] lastBoardStep = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(2, 0),
                                  };

            LevelBoardsBuilder.addBoards(boards, lastBoardStep);


            Vector2D[] extraBoard = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(1, 0),
                                      new Vector2D(10, 0), // Koniec
                                  };
            LevelBoardsBuilder.addBoards(boards, extraBoard);

            return new Level(boards, stopperTimes);
        }

        /// <summary>
        /// Builds a short lead-in and four circle arcs, one with 25 and three with 80 as the
        /// integer argument. Straight paths follow, and teeth is the only one of them with a
        /// rounding pass.
        /// </summary>
        private static Level createLevel7()
        {
            float[] stopperTimes = { 34, 25, 21.5f };
            LevelBoards boards = new LevelBoards();

            Vector2D[] world3_4 = { 
                                      new Vector2D(8.5f, -0),
                                      new Vector2D(1, 0),
                                  };
            LevelBoardsBuilder.addBoards(boards, world3_4);

            Board firstboard = LevelBoardsBuilder.makeBoard(-2, -0.8f, -1.6f, -1.2f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, 2f, (float)(0.8f * Math.PI));

            firstboard = LevelBoardsBuilder.makeBoard(-4, 2.1f, -5, 1.1f);
            // Three consecutive calls use 80, with third arguments 3, 4 and 7 and angles 1.5π,
            // 0.3π and 0.72π.
            LevelBoardsBuilder.addBoardsInCircle(boards, 80, firstboard, 3f, (float)(1.5f * Math.PI));
            
            firstboard = LevelBoardsBuilder.makeBoard(-3, 2.5f, -4, 2.15f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 80, firstboard, 4f, (float)(0.3f * Math.PI));

            firstboard = LevelBoardsBuilder.makeBoard(-1.5f, -4.5f, -0.5f, -5.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 80, firstboard, 7f, (float)(0.72f * Math.PI));

            // The second entry, (0, 5), has only a y component.
            Vector2D[] world3_5 = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(0, 5),
                                  };
            LevelBoardsBuilder.addBoards(boards, world3_5);

            // Starts at (-18, -5), the largest negative x in this level. The rounding pass after
            // it uses 4 and 1, and thorns and the later arrays are not rounded.
            Vector2D[] teeth = { 
                                      new Vector2D(-18, -5),
                                      new Vector2D(0, -6),
                                      new Vector2D(3, -3),
                                      new Vector2D(10, 0),
                                      new Vector2D(1, 0.2f),
                                  };
            LevelBoardsBuilder.addBoards(boards, teeth);
            LevelBoardsBuilder.roundBoards(boards, 4, 1, 0.14959966f);

            Vector2D[] thorns = { 
                                      new Vector2D(-10, 7),
                                      new Vector2D(1.5f, -6.0f),
                                      new Vector2D(1.5f, 2.5f),
                                  };
            LevelBoardsBuilder.addBoards(boards, thorns);

            // Ends with (10, 0), as does world3_7 after it, so this level has two consecutive
            // arrays closing with that entry.
            Vector2D[] extraBoards = { 
                                      new Vector2D(8, -4),
                                      new Vector2D(10, 0),
                  
                                  };
            LevelBoardsBuilder.addBoards(boards, extraBoards);

            Vector2D[] world3_7 = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(1, 0),
                                      new Vector2D(10, 0), // Koniec
                                  };
            LevelBoardsBuilder.addBoards(boards, world3_7);

            return new Level(boards, stopperTimes);
        }

        /// <summary>
        /// The stopper values fall from 28 to 14 to 11.7, the widest gap between the first two
        /// values in this file.
        /// </summary>
        private static Level createLevel8()
        {
            float[] stopperTimes = { 28, 14, 11.7f };
            LevelBoards boards = new LevelBoards();

            Vector2D[] world3_10 = { 
                                      new Vector2D(-0.5f, -0),
                                      new Vector2D(2, 0),
                                      new Vector2D(1, -1.5f),
                                  };
            LevelBoardsBuilder.addBoards(boards, world3_10);

            // The template runs from (0, 0) to (1, 1) and is used with a negative third argument
            // (-1) and -0.5π.
            Board firstboard = LevelBoardsBuilder.makeBoard(0, 0, 1, 1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, -1f, (float)(-0.5f * Math.PI));

            // Holds 13 entries. After (0, 0), (1, 1.5) and (1, 0) come (0, -1) and (0.5, 0). Then
            // two groups of (0, h), (1, 0), (0, -h), (0.5, 0) follow, with h = 0.8 and then 0.6.
            // The y values sum to 1.5 - 1 = 0.5, and the x values sum to 5.5.
            Vector2D[] teeth = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(1, 1.5f),
                                      new Vector2D(1, 0),
                                      new Vector2D(0, -1),
                                      new Vector2D(0.5f, 0),
                                      new Vector2D(0, 0.8f),
                                      new Vector2D(1, 0),
                                      new Vector2D(0, -0.8f),
                                      new Vector2D(0.5f, 0),
                                      new Vector2D(0, 0.6f),
                                      new Vector2D(1, 0),
                                      new Vector2D(0, -0.6f),
                                      new Vector2D(0.5f, 0),
                                 };
            LevelBoardsBuilder.addBoards(boards, teeth);

            firstboard = LevelBoardsBuilder.makeBoard(0, 0, -1, 1);
            // This call and the one after shortBalcony use identical arguments: template (0, 0) to
            // (-1, 1), -0.5 and -1.5π.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, -0.5f, (float)(-1.5f * Math.PI));

            Vector2D[] shortBalcony = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(1, 0),
                                      
                                  };
            LevelBoardsBuilder.addBoards(boards, shortBalcony);

            firstboard = LevelBoardsBuilder.makeBoard(0, 0, -1, 1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, -0.5f, (float)(-1.5f * Math.PI));

            Vector2D[] bigbalcony = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(2, 0),
                                      new Vector2D(2, 1),
                                      new Vector2D(3, -1),
                                  };
            LevelBoardsBuilder.addBoards(boards, bigbalcony);

            // The end point (3, -1) equals bigbalcony's last entry, the same pairing used in
            // createLevel5.
            firstboard = LevelBoardsBuilder.makeBoard(0, 0, 3, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, 2f, (float)(0.35f * Math.PI));

            // The entries go down 2, across to (2, -1), then up to (2, 1).
            Vector2D[] lastBlockBoard = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(0, -2),
                                      new Vector2D(2, -1),
                                      new Vector2D(2, 1),
                                  };
            LevelBoardsBuilder.addBoards(boards, lastBlockBoard);

            firstboard = LevelBoardsBuilder.makeBoard(0, 0, 3, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, firstboard, 2f, (float)(0.75f * Math.PI));

            // Extra_boards
            Vector2D[] finalBoards = { 
                                      new Vector2D(0, 0),
                                      new Vector2D(0.1f, 0),
                                      new Vector2D(1.9f, 0),
                                      new Vector2D(2, 0),
                                      new Vector2D(10, 0),
                                  };
            // The 0.1 and 1.9 entries add up to 2, matching the (2, 0) entry that precedes the
            // closing (10, 0).
            LevelBoardsBuilder.addBoards(boards, finalBoards);

            return new Level(boards, stopperTimes);
        }

    }
}
