/*
 * Builds eight levels, each from a LevelBoards list of straight boards plus a three-value float
 * array handed to Level. Each level method grows its one LevelBoards instance section by section,
 * in call order. addBoards chains relative steps into boards, and addBoardsInCircle lays many
 * short boards along an arc; both start from an offset measured from the current last board's end.
 * roundBoards then trims sharp joins among the last N boards and inserts short boards between
 * them. It is called right after the section it should smooth, because its count is taken from the
 * end of the list.
 */
using System;

using BikeraceWP.common;
using BikeraceWP.bikerace;



namespace BikeraceWP.levels
{
    /// <summary>
    /// Static helpers that all append to, or edit, the LevelBoards passed in; nothing is kept
    /// between calls.
    /// </summary>
    class LevelBoardsBuilder
    {
        /// <summary>
        /// increments[0] is a start point: it is absolute when the list is empty and an offset from
        /// the last board's v2 otherwise; each later entry is the step to the next board end. For
        /// example, (-0.5,0),(0.8,0) on an empty list gives one board from (-0.5,0) to (0.3,0). A
        /// (0,0) start continues from the last end, while a nonzero start such as (2,0) leaves a
        /// gap.
        /// </summary>
        public static void addBoards(LevelBoards levelBoards, Vector2D[] increments)
        {
            // The add on incs[0] works on new Vector2D objects, not the caller's array entries, so
            // an array can be passed again, as level 6 does with increments3.
            Vector2D[] incs = new Vector2D[increments.Length];
            for (int i = 0; i < increments.Length; i++)
                incs[i] = new Vector2D(increments[i]);

            // Both branches then make the same call; only the start offset differs. An empty array
            // throws IndexOutOfRangeException, at incs[0] here or at increments[0] in createBoard.
            if (levelBoards.getNumBoards() > 0)
            {
                incs[0].add(levelBoards.getLastBoard().v2);
                createBoard(levelBoards, incs);
            }
            else
                createBoard(levelBoards, incs);
        }


        /// <summary>
        /// A circle is the ellipse case with the y scale at 1.
        /// </summary>
        public static void addBoardsInCircle(LevelBoards levelBoards, int numNewBoards, Board boardRef,
            float radius, float totalAngle)
        {
            addBoardsInElipse(levelBoards, numNewBoards, boardRef, radius, totalAngle, 1);
        }


        /// <summary>
        /// boardRef.v1 is the arc start as an offset from the last board's end, and the direction
        /// of boardRef sets the first step's heading. Both ends are shifted by the same vector, so
        /// that angle is unchanged. Every shown caller runs this only after boards exist, since
        /// getLastBoard is read.
        /// </summary>
        public static void addBoardsInElipse(LevelBoards levelBoards, int numNewBoards, Board boardRef,
            float radius, float totalAngle, float ratio)
        {
            // The shift is applied to board, built from boardRef, rather than to boardRef itself.
            Board board = new Board(boardRef);
            board.v1.add(levelBoards.getLastBoard().v2);
            board.v2.add(levelBoards.getLastBoard().v2);
            createBoardsInElipse(levelBoards, numNewBoards, board, radius, totalAngle, ratio);
        }


        /// <summary>
        /// These overloads let level code pass int, float or double literals; all end up as float
        /// coordinates.
        /// </summary>
        public static Board makeBoard(double x1, double y1, double x2, double y2)
        {
            return new Board(new Vector2D((float)x1, (float)y1), new Vector2D((float)x2, (float)y2));
        }


        public static Board makeBoard(float x1, float y1, float x2, float y2)
        {
            return new Board(new Vector2D(x1, y1), new Vector2D(x2, y2));
        }


        /// <summary>
        /// This overload is picked when all four arguments are int, as in makeBoard(0, 0, 1, 0);
        /// one float argument selects the float overload.
        /// </summary>
        public static Board makeBoard(int x1, int y1, int x2, int y2)
        {
            return new Board(new Vector2D(x1, y1), new Vector2D(x2, y2));
        }


        /// <summary>
        /// Rounds each join whose turn exceeds deltaAngle in the same sign. It pulls back the end
        /// of the first board and the start of the second, then inserts a board that turns exactly
        /// deltaAngle. The next pass meets that inserted board, so one corner gains boards until
        /// the turn left over is at most deltaAngle. A positive deltaAngle only affects turns where
        /// the angle grows, and a negative radius and deltaAngle handle the opposite turns. That is
        /// why several levels call it twice.
        /// </summary>
        public static void roundBoards(LevelBoards levelBoards, int numLastBoardsToRound, float radius, float deltaAngle)
        {
            Vector2D helper = new Vector2D();
            // The start index is fixed, but the end is re-read every pass, so inserted boards are
            // visited too. Passing the full count starts at board 0; passing 2 checks only the
            // last join.
            for (int i = levelBoards.getNumBoards() - numLastBoardsToRound; i < levelBoards.getNumBoards() - 1; i++)
            {
                Board currBoard = levelBoards.getBoard(i);
                Board nextBoard = levelBoards.getBoard(i+1);
                // Only boards that actually meet are rounded, so gaps left by offset starts stay
                // as they are.
                if (currBoard.v2.isEqual(nextBoard.v1))
                {
                    float currBoardAngle = currBoard.getAngleRadians();
                    float nextBoardAngle = nextBoard.getAngleRadians();
                    float angleBetweenBoards = nextBoardAngle - currBoardAngle;

                    // The ratio is positive only when the turn and deltaAngle share a sign. With
                    // both negative, dist1 below also stays positive, since a negative radius
                    // times the tan of a negative half-turn is positive.
                    float ratio = angleBetweenBoards / deltaAngle;

                    // The small tolerance ends the loop when float rounding leaves a remainder
                    // just equal to deltaAngle. Example: a turn of 0.5 with deltaAngle 0.17453294
                    // and radius 0.6 gives ratio 2.865 and one insertion. That leaves 0.3255
                    // (ratio 1.865), then a second insertion leaves 0.1509 (ratio 0.865), which
                    // stops.
                    if (ratio > 1.00001f)
                    {
                        // This is the distance from the corner to where a circle of this radius
                        // touches both boards; for the example above it is 0.6 × tan(0.25) ≈
                        // 0.1532.
                        float dist1 = radius * (float)Math.Tan(angleBetweenBoards / 2);

                        float tanDif = (float)Math.Tan(deltaAngle);

                        // helper is the current board's vector scaled to its length minus dist1,
                        // so v2 moves back toward v1 by dist1.
                        helper.set(currBoard.v2).sub(currBoard.v1);
                        helper.mult(1.0f - (dist1 / helper.magnitude()));
                        currBoard.v2.set(currBoard.v1).add(helper);

                        // helper points from the next board's end back to its start. It is scaled
                        // to its length minus s, where s = dist1·tanδ / (sinθ − cosθ·tanδ). That
                        // value solves tanδ = s·sinθ / (dist1 + s·cosθ), so the inserted board
                        // heads exactly deltaAngle past the current board.
                        helper.set(nextBoard.v1).sub(nextBoard.v2);
                        helper.mult(1.0f - (dist1 * tanDif) / ((float)Math.Sin(angleBetweenBoards)
                            - ((float)Math.Cos(angleBetweenBoards)) * tanDif) / helper.magnitude());
                        nextBoard.v1.set(nextBoard.v2).add(helper);

                        // The inserted board sits at i+1, so the next pass compares it with the
                        // original next board over the remaining turn θ − deltaAngle.
                        levelBoards.addBoard(new Board(currBoard.v2, nextBoard.v1), i+1);
                    }
                }
            }
        }


        /// <summary>
        /// The result is increments.Length − 1 boards, with the first entry used as an absolute
        /// start.
        /// </summary>
        private static void createBoard(LevelBoards levelBoards, Vector2D[] increments)
        {
            Vector2D v1 = new Vector2D();
            Vector2D v2 = new Vector2D();
            int lastIndex = increments.Length - 1;

            v1.set(increments[0]);
            // The loop makes lastIndex - 1 boards and the line after it makes the last one. With
            // two entries the loop does not run.
            for (int i = 0; i < lastIndex - 1; i++)
            {
                v2.set(v1).add(increments[i + 1]);
                levelBoards.addBoard(new Board(v1, v2));
                v1.set(v2);
            }
            // With a single entry, lastIndex is 0 and the one board runs from increments[0] to
            // twice increments[0].
            v2.set(v1).add(increments[lastIndex]);
            levelBoards.addBoard(new Board(v1, v2));
        }


        /// <summary>
        /// Each board is a step of fixed length whose heading advances by deltaAngle. The y part is
        /// scaled by ratio, so ratio 1 traces a polygon along a circle.
        /// </summary>
        private static void createBoardsInElipse(LevelBoards levelBoards, int numNewBoards, Board boardRef,
            float radius, float totalAngle, float ratio)
        {
            // stepLength is the arc length per step. For 15 boards, radius 1 and angle 1.4137167,
            // deltaAngle and stepLength are both ≈0.0942478. For radius −0.05 and angle
            // −2.0734513, deltaAngle ≈ −0.1382301 and stepLength ≈ 0.0069115: a short arc turning
            // the other way. A zero count divides by zero in float and leaves a single entry.
            float deltaAngle = totalAngle / numNewBoards;
            float stepLength = deltaAngle * radius;
            float currentAngle = boardRef.getAngleRadians();
            // n steps plus the start point give n boards through createBoard.
            Vector2D[] increments = new Vector2D[numNewBoards + 1];
            increments[0] = new Vector2D(boardRef.v1);
            for (int i = 1; i <= numNewBoards; i++)
            {
                increments[i] = new Vector2D(stepLength * (float)Math.Cos(currentAngle),
                    stepLength * (float)Math.Sin(currentAngle) * ratio);
                // The first step follows the reference heading, so the last step is turned by (n −
                // 1)·deltaAngle from it.
                currentAngle += deltaAngle;
            }
            createBoard(levelBoards, increments);
        }
    }




    /// <summary>
    /// Holds one static builder per level; each call builds a new LevelBoards.
    /// </summary>
    class LevelFactoryWorld1
    {
        /// <summary>
        /// Levels are returned in order 1 to 8, built again on every call.
        /// </summary>
        public static Level[] createLevels()
        {
            return new Level[]{createLevel1(), createLevel2(), createLevel3(),
                createLevel4(), createLevel5(), createLevel6(), createLevel7(), createLevel8()};
        }


        private static Level createLevel1()
        {
            LevelBoards levelBoards = new LevelBoards();
            // Three descending values are passed to Level with the boards.
            float[] failLimits = new float[]{20.0f, 14.0f, 10.0f};

            // The list is empty, so (-0.5,0) is the absolute start, and the remaining 29 steps
            // give 29 boards.
            Vector2D[] increments = new Vector2D[] {
                new Vector2D(-0.5f, -0f),
                new Vector2D(6, 0f),  
                new Vector2D(1, 0.7f), 
                new Vector2D(1.5f, -0.7f), 
                new Vector2D(1.5f, 0),
                new Vector2D(1, 0.7f), new Vector2D(1, -0.7f),
                new Vector2D(1, 0.7f), new Vector2D(2, -0.7f),
                new Vector2D(4f, 0),
                new Vector2D(0.3f, 0.1f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.3f, 0.1f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.3f, 0.1f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.3f, 0.1f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.3f, 0.1f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(4f, 0),
                new Vector2D(1, 0.7f), 
                new Vector2D(1.5f, -0.7f), 
                new Vector2D(2, 0),
                new Vector2D(1, 0.7f), new Vector2D(1, -0.7f),
                new Vector2D(1, 0.7f), new Vector2D(2, -0.7f),
                new Vector2D(4f, 0),
                new Vector2D(10, 0)
            };

            LevelBoardsBuilder.addBoards(levelBoards, increments);
            // Rounds the whole list with a positive deltaAngle, so only joins whose angle grows
            // are smoothed. Downward joins, such as (1,0.7) followed by (1.5,-0.7), stay sharp.
            LevelBoardsBuilder.roundBoards(levelBoards, levelBoards.getNumBoards(), 0.6f, 0.17453294f);
            return new Level(levelBoards, failLimits);
        }


        private static Level createLevel2()
        {
            float[] failLimits = new float[]{18.0f, 16.0f, 14.0f};

            LevelBoards levelBoards = new LevelBoards();
            Vector2D[] increments = new Vector2D[]{
                new Vector2D(-0.5f, -0f),  
                new Vector2D(0.8f, 0f)
            };
            // Start board from (-0.5,0) to (0.3,0); the three arcs that follow start where the
            // board before them ends, since each reference v1 is (0,0).
            LevelBoardsBuilder.addBoards(levelBoards, increments);

            Board boardRef = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, 1, 1.4137167f);
            boardRef = LevelBoardsBuilder.makeBoard(0, 0, 0.5f, 1);
            // A negative radius and angle make a tight arc turning the opposite way to its
            // neighbours.
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, -0.05f, -2.0734513f);
            boardRef = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, 1, 1.4137167f);

            Vector2D[] increments2 = new Vector2D[]{
                new Vector2D(0f, -0f),  
                new Vector2D(2, 0f),
                new Vector2D(1, 1)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments2);
            // Two boards were just added, so only the join between them is considered.
            LevelBoardsBuilder.roundBoards(levelBoards, 2, 0.6f, 0.17453294f);

            Vector2D[] increments3 = new Vector2D[]{
                new Vector2D(2f, 0f),
                new Vector2D(2, -1),  
                new Vector2D(8f, 0),
                new Vector2D(1, 1)
            };
            // The (2,0) start leaves a gap after the previous board; the rounding then covers that
            // section's three boards.
            LevelBoardsBuilder.addBoards(levelBoards, increments3);
            LevelBoardsBuilder.roundBoards(levelBoards, 3, 1.3f, 0.14959966f);

            boardRef = LevelBoardsBuilder.makeBoard(0.75f, 0.55f, 1.7f, 1.55f);
            // The (0.75,0.55) offset of v1 starts this 25-board arc away from the previous end;
            // the next section starts at (0.42,-0.68) from the arc's end.
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 25, boardRef, 0.8f, 4.8694687f);

            Vector2D[] increments4 = new Vector2D[]{
                new Vector2D(0.42f, -0.68f),  
                new Vector2D(1, -1),
                new Vector2D(10, 0),
                new Vector2D(1, 1)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments4);
            LevelBoardsBuilder.roundBoards(levelBoards, 3, 0.8f, 0.16534698f);

            Vector2D[] increments5 = new Vector2D[]{
                new Vector2D(4f, 2f),
                new Vector2D(2, 0),
                new Vector2D(10, 0)
            };

            // The final section starts after a (4,2) gap and ends in a 10-unit straight board.
            LevelBoardsBuilder.addBoards(levelBoards, increments5);
            return new Level(levelBoards, failLimits);
        }


        private static Level createLevel3()
        {
            float[] failLimits = new float[]{22.0f, 17.0f, 14.0f};

            LevelBoards levelBoards = new LevelBoards();
            Vector2D[] increments = new Vector2D[]{
                new Vector2D(-0.5f, -0f),  
                new Vector2D(3, 0f)
                , new Vector2D(1, 1),
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments);
            // Covers the one join between the two boards just added.
            LevelBoardsBuilder.roundBoards(levelBoards, 2, 0.6f, 0.17453294f);
            

            Board boardRef = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            // Six arcs follow, alternating turn sign through negative radius and angle; each
            // starts at the previous end and takes its heading from its reference board.
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, 1, 3.1415927f);
            boardRef = LevelBoardsBuilder.makeBoard(0, 0, 0, 1);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, -0.05f, -2.3561945f);
            boardRef = LevelBoardsBuilder.makeBoard(0, 0, 1, -1);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, 2, 2.3561945f);

            boardRef = LevelBoardsBuilder.makeBoard(0, 0, 0, 1);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, -0.1f, -3.1415927f);
            boardRef = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, 2, 2.8274333f);

            boardRef = LevelBoardsBuilder.makeBoard(0, 0, 0.5f, 1);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, -2, -3.1415927f);

            Vector2D[] increments2 = new Vector2D[]{
                new Vector2D(0f, 0f),
                new Vector2D(4, 0f),  
                new Vector2D(1, 1),
                new Vector2D(1, -1)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments2);
            // Three boards were added, so at most their two joins are rounded.
            LevelBoardsBuilder.roundBoards(levelBoards, 3, 0.6f, 0.17453294f);

            boardRef = LevelBoardsBuilder.makeBoard(0, 0, 1, -1);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 10, boardRef, 3.0f, 1.5707964f);

            Vector2D[] increments3 = new Vector2D[]{
                new Vector2D(0f, 0f),
                new Vector2D(1, 1)
            };
            // Only the first of these two sections is joined to the arc; the second starts after a
            // (1,0.5) gap.
            LevelBoardsBuilder.addBoards(levelBoards, increments3);

            Vector2D[] increments4 = new Vector2D[]{
                new Vector2D(1f, 0.5f),
                new Vector2D(2, 0),
                new Vector2D(10, 0)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments4);

            return new Level(levelBoards, failLimits);
        }


        private static Level createLevel4()
        {
            float[] failLimits = new float[]{18.0f, 13.0f, 11.0f};

            LevelBoards levelBoards = new LevelBoards();
            Vector2D[] increments = new Vector2D[]{
                new Vector2D(-0.5f, -0f),  
                new Vector2D(1, 0f)
                , new Vector2D(1, 1),
                new Vector2D(1, 0),
                new Vector2D(1, -1),
                new Vector2D(3, 0)
        };
            
            LevelBoardsBuilder.addBoards(levelBoards, increments);
            // The first pass rounds joins whose angle grows. The second, with a negative radius
            // and deltaAngle, rounds the joins that turn down. It also reads boards inserted by
            // the first pass but leaves them alone, since their turns have the other sign.
            LevelBoardsBuilder.roundBoards(levelBoards, levelBoards.getNumBoards(), 0.6f, 0.17453294f);
            LevelBoardsBuilder.roundBoards(levelBoards, levelBoards.getNumBoards(), -0.1f, -0.10471976f);

            Board boardRef = LevelBoardsBuilder.makeBoard(0.95f, -0.1f, 1.9f, -0.1f);
            // Offset reference starts leave gaps before both arcs.
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 25, boardRef, 0.8f, 4.712389f);

            boardRef = LevelBoardsBuilder.makeBoard(-0.3f, -0.8f, -0.3f, -1.8f);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, 3, 2.3561945f);

            Vector2D[] increments2 = new Vector2D[]{
                new Vector2D(6, 1.5f),
                new Vector2D(5, 0f),  
                new Vector2D(2, 4),
            };
            // The (6,1.5) start leaves a gap; only the join of its two boards is rounded.
            LevelBoardsBuilder.addBoards(levelBoards, increments2);
            LevelBoardsBuilder.roundBoards(levelBoards, 2, 0.9f, 0.17453294f);

            Vector2D[] increments3 = new Vector2D[]{
                new Vector2D(0f, 0f),
                new Vector2D(0.7f, -1.4f), 
                new Vector2D(1, 0)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments3);
            LevelBoardsBuilder.roundBoards(levelBoards, 2, 0.9f, 0.17453294f);

            boardRef = LevelBoardsBuilder.makeBoard(1.8f, -0.3f, 2.8f, -0.3f);
            // This pair repeats the earlier arc pattern with a larger radius and smaller second
            // sweep.
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 25, boardRef, 1.6f, 4.712389f);

            boardRef = LevelBoardsBuilder.makeBoard(-0.4f, -1.5f, -0.4f, -2.4f);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 15, boardRef, 3, 1.5707964f);

            Vector2D[] increments4 = new Vector2D[]{
                new Vector2D(0f, 0f),
                new Vector2D(4, 0f),  
                new Vector2D(10, 0)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments4);

            return new Level(levelBoards, failLimits);
        }


        private static Level createLevel5()
        {
            float[] failLimits = new float[]{20.0f, 16.0f, 12.0f};

            LevelBoards levelBoards = new LevelBoards();
            Vector2D[] increments = new Vector2D[]{
                new Vector2D(-0.5f, -0f),
                new Vector2D(2, 0f),
                new Vector2D(0.5f, 1.2f)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments);
            // Only two boards exist, so this rounds their single join.
            LevelBoardsBuilder.roundBoards(levelBoards, levelBoards.getNumBoards(), 1.3f, 0.14959966f);

            Vector2D[] increments2 = new Vector2D[]{
                new Vector2D(1, 1),
                new Vector2D(1, -1),
            };
            // This section is added without rounding, so its (1,1)/(1,−1) peak stays sharp.
            LevelBoardsBuilder.addBoards(levelBoards, increments2);

            Board boardRef = LevelBoardsBuilder.makeBoard(0, 0, 1, -1);
            // The arc continues from the peak's end, heading along (1,−1).
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 25, boardRef, 2, 3.1415927f);

            // A (0,0) start joins the arc's end, and the collinear short steps add separate boards
            // without any turn between them.
            Vector2D[] increments3 = new Vector2D[]{
                new Vector2D(0f, 0f),
                new Vector2D(0f, 0.2f), 
                new Vector2D(0.4f, 0), 
                new Vector2D(0.05f, 0), 
                new Vector2D(0.05f, 0), 
                new Vector2D(0.1f, 0), 
                new Vector2D(0.4f, 0), 
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments3);

            // The (-4.7,1.8) start places this section back and above the previous end; the
            // rounding then covers its two boards' join.
            Vector2D[] increments4 = new Vector2D[]{
                new Vector2D(-4.7f, 1.8f),
                new Vector2D(0f, -2f),  
                new Vector2D(2, 0),
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments4);
            LevelBoardsBuilder.roundBoards(levelBoards, 3, 1, 0.10471975511965977f);

            Vector2D[] increments5 = new Vector2D[]{
                new Vector2D(0f, 0f),
                new Vector2D(0.2f, 0.2f), 
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments5);



            // The single board just added makes three boards with the two before it, so both joins
            // are checked.
            LevelBoardsBuilder.roundBoards(levelBoards, 3, 0.4f, 0.10471975511965977f);

            // The count is saved so the later negative pass is limited to boards added after this
            // point.
            int numBoardsBefore = levelBoards.getNumBoards();
            Vector2D[] increments6 = new Vector2D[]{
                new Vector2D(2.5f, 0f),
                new Vector2D(1, 0f), 
                new Vector2D(0.3f, 0.2f), 
                new Vector2D(0.3f, -0.2f), 
                new Vector2D(0.3f, 0.2f), 
                new Vector2D(0.3f, -0.2f), 
                new Vector2D(0.3f, 0.2f), 
                new Vector2D(0.3f, -0.2f), 
                new Vector2D(0.3f, 0.2f), 
                new Vector2D(0.3f, -0.2f), 
                new Vector2D(0.3f, 0.2f), 
                new Vector2D(0.3f, -0.2f), 
                new Vector2D(0.3f, 0.2f), 
                new Vector2D(0.3f, -0.2f), 
                new Vector2D(0.3f, 0.2f), 
                new Vector2D(0.3f, -0.2f), 
                new Vector2D(0.3f, 0.2f), 
                new Vector2D(0.3f, -0.2f), 
                new Vector2D(0.3f, 0.2f), 
                new Vector2D(0.3f, -0.2f), 
                new Vector2D(0.3f, 0.2f), 
                new Vector2D(0.3f, -0.2f), 
                new Vector2D(1, 0), 
                new Vector2D(1, 1), 
                new Vector2D(1, 0), 
                new Vector2D(1, -1),
                new Vector2D(3, 0) ,
                new Vector2D(10, 0) 
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments6);
            // increments6 has 28 entries and therefore 27 boards, so 27 covers exactly the boards
            // of this section.
            LevelBoardsBuilder.roundBoards(levelBoards, 27, 0.2f, 0.10471975511965977f);

            // The count is taken after the first pass, so it includes the boards that pass
            // inserted.
            LevelBoardsBuilder.roundBoards(levelBoards, levelBoards.getNumBoards() - numBoardsBefore, -0.2f, -0.10471975511965977f);

            return new Level(levelBoards, failLimits);
        }


        private static Level createLevel6()
        {
            float[] failLimits = new float[]{24.0f, 20.0f, 16.0f};

            LevelBoards levelBoards = new LevelBoards();
            Vector2D[] increments = new Vector2D[]{
                new Vector2D(-0.5f, -0f),  
                new Vector2D(4, 0f),
                new Vector2D(0.6f, 1.4f)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments);
            LevelBoardsBuilder.roundBoards(levelBoards, levelBoards.getNumBoards(), 1.2f, 0.16110731910040371f);

            Vector2D[] increments2 = new Vector2D[]{
                new Vector2D(2, 1f),
                new Vector2D(5.5f, -9),
                new Vector2D(3.5f, 0f)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments2);
            // Rounds the join from the steep (5.5,−9) drop into the flat (3.5,0) board, where the
            // angle grows.
            LevelBoardsBuilder.roundBoards(levelBoards, 2, 2.6f, 0.16534698f);

            Board boardRef = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 30, boardRef, 5, 2.3561945f);

            // points serves twice: as the arc reference, whose v1 (−0.6,0.6) is the start offset,
            // and as a source of its own coordinates for later offsets.
            Board points = LevelBoardsBuilder.makeBoard(-0.6f, 0.6f, -1.2f, 1.2f);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 30, points, 4.5f, 3.1415927f);

            // A board of (0.6,−0.6) from the arc's end, which is the negated start offset of
            // points.
            Vector2D[] increments3 = new Vector2D[]{
                new Vector2D(0f, 0f),  
                new Vector2D(-points.v1.x, -points.v1.y)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments3);

            // points2 runs along (1.2,−1.2), the negated direction of points.
            Board points2 = LevelBoardsBuilder.makeBoard(0, 0, -points.v2.x, -points.v2.y);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 30, points2, 4, 3.1415927f);

            // Arcs alternate between the two references with the radius falling by 0.5 each time;
            // increments3 is reused because addBoards does not change it.
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 30, points, 3.5f, 3.1415927f);
            LevelBoardsBuilder.addBoards(levelBoards, increments3);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 30, points2, 3, 3.1415927f);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 30, points, 2.5f, 3.1415927f);
            LevelBoardsBuilder.addBoards(levelBoards, increments3);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 30, points2, 2, 3.1415927f);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 30, points, 1.5f, 1.5707964f);

            Board points3 = LevelBoardsBuilder.makeBoard(0, 0, points.v2.x, -points.v2.y);
            // points3 runs along (−1.2,−1.2) for this last 1.15-radius arc.
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 30, points3, 1.15f, 2.984513f);

            Vector2D[] increments4 = new Vector2D[]{
                new Vector2D(0f, 0f),  
                new Vector2D(-points.v1.x * 1.38f, points.v1.y * 1.52f)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments4);

            Vector2D[] increments5 = new Vector2D[]{
                new Vector2D(5f, 3),
                new Vector2D(5, 0),
                new Vector2D(10, 0)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments5);

            return new Level(levelBoards, failLimits);
        }



        private static Level createLevel7()
        {
            float[] failLimits = new float[]{18.0f, 14.0f, 9.8f};

            LevelBoards levelBoards = new LevelBoards();
            Vector2D[] increments = new Vector2D[]{
                new Vector2D(-0.5f, -0f),  
                new Vector2D(4, 0f),
                new Vector2D(0.3f, 1.2f)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments);

            Vector2D[] increments2 = new Vector2D[]{
                new Vector2D(2, 1),
                new Vector2D(2, -2f),
                new Vector2D(3, 0),
                new Vector2D(1, 1)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments2);
            // Rounds every board so far, but with a positive deltaAngle, so the downward join into
            // (2,−2) stays sharp.
            LevelBoardsBuilder.roundBoards(levelBoards, levelBoards.getNumBoards(), 1.3f, 0.14959966f);

            Board boardRef = LevelBoardsBuilder.makeBoard(0.75f, 0.55f, 1.7f, 1.55f);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 25, boardRef, 0.8f, 4.8694687f);

            Vector2D[] increments4 = new Vector2D[]{
                new Vector2D(0.42f, -0.68f),  
                new Vector2D(1, -1),
                new Vector2D(3, 0),
                new Vector2D(0.2f, 0.2f)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments4);
            LevelBoardsBuilder.roundBoards(levelBoards, 3, 0.4f, 0.10471976f);

            // The same arc and section as the previous pair; only the rounding angle after it
            // differs.
            boardRef = LevelBoardsBuilder.makeBoard(0.75f, 0.55f, 1.7f, 1.55f);
            LevelBoardsBuilder.addBoardsInCircle(levelBoards, 25, boardRef, 0.8f, 4.8694687f);

            Vector2D[] increments5 = new Vector2D[]{
                new Vector2D(0.42f, -0.68f),  
                new Vector2D(1, -1),
                new Vector2D(2, 0),
                new Vector2D(0.4f, 0.15f)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments5);
            LevelBoardsBuilder.roundBoards(levelBoards, 3, 0.4f, 0.20943952f);

            Vector2D[] increments6 = new Vector2D[]{
                new Vector2D(2.5f, 0.1f),
                new Vector2D(1.5f, 0)
            };
            // The (2.5,0.1) start leaves a gap before this one-board section, and the next section
            // joins its end.
            LevelBoardsBuilder.addBoards(levelBoards, increments6);

            Vector2D[] increments7 = new Vector2D[]{
                new Vector2D(0f, 0f),
                new Vector2D(1.5f, -0.2f), 
                new Vector2D(2, 0),
                new Vector2D(10, 0)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments7);

            return new Level(levelBoards, failLimits);
        }


        private static Level createLevel8()
        {
            float[] failLimits = new float[]{25.0f, 19.0f, 13.0f};

            LevelBoards levelBoards = new LevelBoards();
            Vector2D[] increments = new Vector2D[]{
                new Vector2D(-0.5f, -0f),
                new Vector2D(3, 0f),
                new Vector2D(2.5f, -3.0f),
                new Vector2D(3, 0f),
                new Vector2D(0.7f, 1.5f)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments);

            // increments2 and increments3 differ only in their second step; each starts after a
            // (3,2.5) gap.
            Vector2D[] increments2 = new Vector2D[]{
                new Vector2D(3, 2.5f),
                new Vector2D(2.5f, 0f),
                new Vector2D(2.5f, -3.0f),
                new Vector2D(3, 0f),
                new Vector2D(0.7f, 1.5f)
            };

            Vector2D[] increments3 = new Vector2D[]{
                new Vector2D(3, 2.5f),
                new Vector2D(3, 0f),
                new Vector2D(2.5f, -3.0f),
                new Vector2D(3, 0f),
                new Vector2D(0.7f, 1.5f)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments2);
            LevelBoardsBuilder.addBoards(levelBoards, increments3);


            Vector2D[] increments4 = new Vector2D[]{
                new Vector2D(2.5f, 2),
                new Vector2D(2, 0f), 
                new Vector2D(10, 0)
            };
            LevelBoardsBuilder.addBoards(levelBoards, increments4);

            // Both passes cover the whole list: the first, with a small deltaAngle, smooths joins
            // whose angle grows with many short boards. The second rounds downward joins tightly,
            // and gaps between sections are left unrounded.
            LevelBoardsBuilder.roundBoards(levelBoards, levelBoards.getNumBoards(), 1.3f, 0.043633234f);
            LevelBoardsBuilder.roundBoards(levelBoards, levelBoards.getNumBoards(), -0.1f, -0.17453294f);

            return new Level(levelBoards, failLimits);
        }
    }
}
