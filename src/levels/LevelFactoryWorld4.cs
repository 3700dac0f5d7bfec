/*
 * Builds the eight levels of the fourth world from hard-coded track data. createLevels calls one
 * private builder per level. Each builder makes a new LevelBoards and appends boards to it through
 * LevelBoardsBuilder, using Vector2D tables, template boards from makeBoard, and roundBoards calls
 * placed after some additions. It then wraps the boards with a three-value star table in a Level.
 * The calls inside a builder must keep their order, because every call works on the same growing
 * LevelBoards, and level 1 reads the current board count between calls.
 */
using System;

using BikeraceWP.bikerace;
using BikeraceWP.common;


namespace BikeraceWP.levels
{
    /// <summary>
    /// Has only static methods and no fields, so no state is kept between calls or shared between
    /// levels.
    /// </summary>
    class LevelFactoryWorld4
    {
        /// <summary>
        /// Returns a new array on every call: index 0 holds level 1 and index 7 holds level 8. Each
        /// builder creates its own LevelBoards and Level, so two calls never hand out the same
        /// board set.
        /// </summary>
        public static Level[] createLevels()
        {
            return new Level[]
            {
                createLevel1(), createLevel2(), createLevel3(), createLevel4(),
                createLevel5(), createLevel6(), createLevel7(), createLevel8()
            };
        }

        /// <summary>
        /// Level 1 uses only addBoards and roundBoards, with no arcs, in two sections. The second
        /// section's rounding counts are computed or fixed to match its table.
        /// </summary>
        private static Level createLevel1()
        {
            // Three star values in descending order, as in every level here; they go to Level
            // together with the boards.
            float[] stars = { 13.5f, 10.5f, 8.5f };

            LevelBoards boards = new LevelBoards();

            // Eighteen entries. After the first two, x shrinks from 1.5 to 0.8 while y alternates
            // in sign, with magnitude 0.5 and then 0.4 for the last four.
            Vector2D[] boardParamArray = 
            {
                new Vector2D(-0.5f, -0),
                new Vector2D(3f, -2f),

                new Vector2D(1.5f, 0.5f),
                new Vector2D(1.5f, -0.5f),
                new Vector2D(1.5f, 0.5f),
                new Vector2D(1.5f, -0.5f),
                new Vector2D(1.4f, 0.5f),
                new Vector2D(1.3f, -0.5f),
                new Vector2D(1.2f, 0.5f),
                new Vector2D(1.1f, -0.5f),

                new Vector2D(1.1f, 0.5f),
                new Vector2D(1.0f, -0.5f),
                new Vector2D(1.0f, 0.5f),
                new Vector2D(1.0f, -0.5f),
                new Vector2D(1.0f, 0.4f),
                new Vector2D(0.9f, -0.4f),
                new Vector2D(0.9f, 0.4f),
                new Vector2D(0.8f, -0.4f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray);
            // The count is read after addBoards, so it covers every board added so far. The cast
            // applies to Math.PI alone, so the division runs in float; PI/18 is 10 degrees.
            LevelBoardsBuilder.roundBoards(boards, boards.getNumBoards(), 0.75f,  (float) Math.PI / 18);
            // getNumBoards is called again here rather than reused from the call above, so it
            // reflects the state after that first rounding. The negative offset -0.35 is paired
            // with -10 degrees.
            LevelBoardsBuilder.roundBoards(boards, boards.getNumBoards(),-0.35f,  (float) -Math.PI / 18);            

            // Twenty-five entries: a zero entry, then x values 0.5, 0.4 and 0.3, then nineteen
            // more entries of x 0.3 with y alternating -0.2 and 0.2, and finally (3, 0) and (4,
            // 0).
            Vector2D[] boardParams2 = 
            {
                new Vector2D(-0, -0),
                new Vector2D(0.5f, 0.3f),
                new Vector2D(0.4f, -0.3f),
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

                new Vector2D(3, 0),
                new Vector2D(4, 0)
            };
            // Saves the board count reached after the first section, so the second rounding below
            // can work out how many boards were added after it.
            int numBoardInitial = boards.getNumBoards();
            LevelBoardsBuilder.addBoards(boards, boardParams2);
            // The fixed 25 equals the number of entries in boardParams2. Because it is a literal,
            // it does not change when that table is edited, unlike the computed count in the next
            // call. PI/19 is about 9.47 degrees.
            LevelBoardsBuilder.roundBoards(boards, 25, 0.15f,  (float) Math.PI / 19);
            // The count is the current total minus numBoardInitial, read after the previous
            // rounding has run. For example, with 30 boards before boardParams2 and 55 at this
            // point, the call receives 25.
            LevelBoardsBuilder.roundBoards(boards, boards.getNumBoards() - numBoardInitial, -0.15f,  (float) -Math.PI / 19);            

            return new Level(boards, stars);
        }

        /// <summary>
        /// Level 2 starts with a short rounded run, then adds four 25-board arcs through
        /// addBoardsInCircle, then three plain tables with no rounding.
        /// </summary>
        private static Level createLevel2()
        {
            float[] stars = { 20f, 13f, 10f };

            LevelBoards boards = new LevelBoards();

            Vector2D[] boardParamArray = 
            {
                new Vector2D(-0.5f, 0),
                new Vector2D(2f, 0),
                new Vector2D(1f, 1f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray);
            // Count 2, offset 1, 10 degrees. In every roundBoards call in this file, the offset
            // and the angle share a sign.
            LevelBoardsBuilder.roundBoards(boards, 2, 1f,  (float) Math.PI / 18);

            // The four arcs below each add 25 boards with a value of 2. Their angles are 0.75,
            // 0.375, 0.375 and 0.25 of PI (135, 67.5, 67.5 and 45 degrees). Their templates differ
            // only in the last makeBoard argument: -1, 0, -0.5 and -1.
            Board board = LevelBoardsBuilder.makeBoard(0, 0, 1, -1);
            // The cast binds to Math.PI before the multiplication, so the product is computed in
            // float, about 2.356 radians.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board, 2, (float) Math.PI * 0.75f);

            Board board2 = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board2, 2, (float) Math.PI * 0.375f);

            Board board3 = LevelBoardsBuilder.makeBoard(0, 0, 1, -0.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board3, 2, (float) Math.PI * 0.375f);

            Board board4 = LevelBoardsBuilder.makeBoard(0, 0, 1, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board4, 2, (float) Math.PI * 0.25f);

            Vector2D[] boardParamArray2 = 
            {
                new Vector2D(0, 0),
                new Vector2D(2f, 0),
                new Vector2D(1f, 0.5f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray2);

            Vector2D[] boardParamArray3 = 
            {
                new Vector2D(3f, 0.5f),
                new Vector2D(2f, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray3);

            Vector2D[] boardParamArray4 = 
            {
                new Vector2D(2f, -0.2f),
                new Vector2D(2f, 0),
                new Vector2D(10f, 1.25f),
            };
            // The last entry, (10, 1.25), is the only closing entry in the file with a non-zero y.
            LevelBoardsBuilder.addBoards(boards, boardParamArray4);

            return new Level(boards, stars);
        }

        /// <summary>
        /// Level 3 mixes a rounded opening and an arc with fine alternating tables and three
        /// four-entry sections. Each of those sections is rounded with count 3, offset -0.2 and
        /// -PI/19.
        /// </summary>
        private static Level createLevel3()
        {
            float[] stars = { 23f, 18f, 13f };

            LevelBoards boards = new LevelBoards();

            Vector2D[] boardParamArray = 
            {
                new Vector2D(-0.5f, 0),
                new Vector2D(2f, 0),
                new Vector2D(1.6f, 3f),
                new Vector2D(0.3f, 0),
                new Vector2D(1f, -4),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray);
            // Count 4, offset 0.6, 10 degrees, applied right after the five-entry table.
            LevelBoardsBuilder.roundBoards(boards, 4, 0.6f,  (float) Math.PI / 18);

            Board board1 = LevelBoardsBuilder.makeBoard(0, 0, 1, -4);
            // A 25-board arc with a value of 1 over 0.85 PI, about 153 degrees, built from the
            // template makeBoard(0, 0, 1, -4).
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 1f, (float) Math.PI * 0.85f);

            Vector2D[] boardParamArray4 = 
            {
                new Vector2D(2f, 3.4f),
                new Vector2D(2f, 2f),
                new Vector2D(4f, 0f),

                new Vector2D(0.4f, -0.1f),
                new Vector2D(0.4f,  0.1f),

                new Vector2D(0.4f, -0.1f),
                new Vector2D(0.4f,  0.1f),
                new Vector2D(0.4f, -0.1f),
                new Vector2D(0.4f,  0.1f),
                new Vector2D(0.4f, -0.1f),
                new Vector2D(0.4f,  0.1f),
                new Vector2D(0.4f, -0.1f),
                new Vector2D(0.4f,  0.1f),
                new Vector2D(0.4f, -0.1f),
                new Vector2D(0.4f,  0.1f),

                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.3f,  0.1f),
                new Vector2D(0.3f, -0.1f),
                
                new Vector2D(1f, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray4);

            // Opens with the large negative entry (-15, -6), then alternates (0.2, 0.1) and (0.1,
            // 0.2), and ends with (1, 0).
            Vector2D[] boardParamArray5 = 
            {
                new Vector2D(-15f, -6),
                new Vector2D(3, 0),

                new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),

                new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),
                new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),
                new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),

                new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),
                new Vector2D(0.2f, 0.1f),

                new Vector2D(1, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray5);

            // Tables 6, 7 and 8 differ only in their first entry: (1, -2) here and (1, 0) in the
            // other two. Their last three entries, (0, 2), (2, 0) and (0, -2), add up to (2, 0).
            // Each table is followed by the same rounding call.
            Vector2D[] boardParamArray6 = 
            {
                new Vector2D(1f, -2f),
                new Vector2D(0f, 2f),

                new Vector2D(2f, 0f),
                new Vector2D(0f, -2f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray6);
            LevelBoardsBuilder.roundBoards(boards, 3, -0.2f, (float) -Math.PI / 19);

            Vector2D[] boardParamArray7 = 
            {
                new Vector2D(1, 0),
                new Vector2D(0f, 2),

                new Vector2D(2f, 0),
                new Vector2D(0f, -2),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray7);
            LevelBoardsBuilder.roundBoards(boards, 3, -0.2f, (float) -Math.PI / 19);

            Vector2D[] boardParamArray8 = 
            {
                new Vector2D(1, 0),
                new Vector2D(0f, 2),

                new Vector2D(2f, 0),
                new Vector2D(0f, -2),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray8);
            LevelBoardsBuilder.roundBoards(boards, 3, -0.2f, (float) -Math.PI / 19);

            // After the alternating small entries, the table closes with (10, 0.1) and (10, 0)
            // with no rounding.
            Vector2D[] boardParamArray9 = 
            {
                new Vector2D(1, 1.2f),
                new Vector2D(2, 0),

                new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),

                new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),
                new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),
                new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),

                new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),

                new Vector2D(10f, 0.1f),
                new Vector2D(10f, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray9);

            return new Level(boards, stars);
        }

        /// <summary>
        /// Level 4 adds eight arcs in total. Three use the template makeBoard(0, 0, 0.1, 1) with a
        /// value of -0.6 and negative angles. Between them sit two repeated rounded sections, and a
        /// further arc plus four identical arcs come before the final table.
        /// </summary>
        private static Level createLevel4()
        {
            float[] stars = { 30f, 25f, 22f };

            LevelBoards boards = new LevelBoards();

            Vector2D[] boardParamArray = 
            {
                new Vector2D(-0.5f, -0),
                new Vector2D(2.5f, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray);
            Board board1 = LevelBoardsBuilder.makeBoard(0, 0, 0.1f, 1);
            // A value of -0.6 over -0.45 PI, which is -81 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, -0.6f, (float) -Math.PI * 0.45f);

            Vector2D[] boardParamArray2 = 
            {
                new Vector2D(0f, 0),
                new Vector2D(3, 0),
                new Vector2D(0.3f, 1.2f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray2);
            // Count 2, offset 1.3, PI/21, about 8.57 degrees.
            LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, (float) Math.PI / 21);

            Vector2D[] boardParamArray3 = 
            {
                new Vector2D(2f, 1f),
                new Vector2D(1.5f, -1.5f),
                new Vector2D(1, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray3);
            LevelBoardsBuilder.roundBoards(boards, 3, 0.9f, (float) Math.PI / 21);

            // board1 is reassigned to a newly made template before each arc rather than passing
            // the previous object again.
            board1 = LevelBoardsBuilder.makeBoard(0, 0, 0.1f, 1);
            // Same template and value as the first arc, but over -0.95 PI, about -171 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, -0.6f, (float) -Math.PI * 0.95f);

            // This table and the next one repeat the earlier pair exactly, including their
            // roundBoards arguments.
            Vector2D[] boardParamArray4 = 
            {
                new Vector2D(0f, 0),
                new Vector2D(3, 0),
                new Vector2D(0.3f, 1.2f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray4);
            LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, (float) Math.PI / 21);

            Vector2D[] boardParamArray5 = 
            {
                new Vector2D(2f, 1f),
                new Vector2D(1.5f, -1.5f),
                new Vector2D(1, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray5);
            LevelBoardsBuilder.roundBoards(boards, 3, 0.9f, (float) Math.PI / 21);

            board1 = LevelBoardsBuilder.makeBoard(0, 0, 0.1f, 1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, -0.6f, (float) -Math.PI * 0.45f);

            board1 = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 2, (float) Math.PI * 0.2f);

            // Four identical template-and-arc pairs follow. Each adds 25 boards with a value of 3
            // over 0.3 PI (54 degrees), using makeBoard(3, 0, 4, -0.5).
            board1 = LevelBoardsBuilder.makeBoard(3, 0, 4, -0.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 3, (float) Math.PI * 0.3f);

            board1 = LevelBoardsBuilder.makeBoard(3, 0, 4, -0.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 3, (float) Math.PI * 0.3f);

            board1 = LevelBoardsBuilder.makeBoard(3, 0, 4, -0.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 3, (float) Math.PI * 0.3f);

            board1 = LevelBoardsBuilder.makeBoard(3, 0, 4, -0.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 3, (float) Math.PI * 0.3f);

            Vector2D[] boardParamArray6 = 
            {
                new Vector2D(3, 0),
                new Vector2D(2.5f, 0),
                new Vector2D(0.3f, 0.3f),
                new Vector2D(10, 0),
            };
            // Final table closing with (10, 0), with no rounding.
            LevelBoardsBuilder.addBoards(boards, boardParamArray6);

            return new Level(boards, stars);
        }

        /// <summary>
        /// Level 5 is a long descending run of alternating entries, followed by an arc of 1.55 PI
        /// and several rounded sections.
        /// </summary>
        private static Level createLevel5()
        {
            float[] stars = { 25f, 21f, 18f };

            LevelBoards boards = new LevelBoards();

            Vector2D[] boardParamArray = 
            {
                new Vector2D(-0.5f, 0),
                new Vector2D(1.3f, 0),
                new Vector2D(1f, 3f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray);
            LevelBoardsBuilder.roundBoards(boards, 2, 1f,  (float) Math.PI / 18);

            // After (0.5, 0.5), a long run alternates (0.3, -0.1) and (0.1, -0.3). It then ends
            // with (2, 0), (3, 5) and (0, 1), which are followed by a rounding call with count 3.
            Vector2D[] boardParamArray2 = 
            {
                new Vector2D(0.5f, 0.5f),

                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),

                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),

                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),

                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.1f, -0.3f),

                new Vector2D(2f, 0),

                new Vector2D(3f, 5f),
                new Vector2D(0f, 1f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray2);
            LevelBoardsBuilder.roundBoards(boards, 3, 1.2f, (float) Math.PI / 19);

            // The template's first and third values are both 0. The arc uses a value of 0.8 over
            // 1.55 PI, about 279 degrees, the same value and angle as the arc in level 6.
            Board board = LevelBoardsBuilder.makeBoard(0, 0.85f, 0, 1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board, 0.8f, (float) Math.PI * 1.55f);

            Vector2D[] boardParamArray3 = 
            {
                new Vector2D(0.78f, -0.05f),
                new Vector2D(1, 0),
                new Vector2D(2f, 3f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray3);
            LevelBoardsBuilder.roundBoards(boards, 2, 0.8f, (float) Math.PI / 19);

            Vector2D[] boardParamArray4 = 
            {
                new Vector2D(2, 0),
                new Vector2D(3, 0),
                new Vector2D(2f, -1.5f),

                new Vector2D(1, 0),
                new Vector2D(1, 1),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray4);
            // Two roundBoards calls in a row on the five-entry table: first count 4 with offset
            // -0.4 and -PI/19, then count 3 with offset 0.8 and +PI/19. They run in the order
            // written.
            LevelBoardsBuilder.roundBoards(boards, 4, -0.4f, (float) -Math.PI / 19);
            LevelBoardsBuilder.roundBoards(boards, 3, 0.8f, (float) Math.PI / 19);

            Vector2D[] boardParamArray5 = 
            {
                new Vector2D(2.6f, 1.3f),
                new Vector2D(2, 0),

                new Vector2D(10f, 0),
            };
            // Closes the level with (10, 0) and no rounding.
            LevelBoardsBuilder.addBoards(boards, boardParamArray5);

            return new Level(boards, stars);
        }

        /// <summary>
        /// Level 6 alternates rounded tables with two unrounded five-entry tables, then adds one
        /// arc and a final rounded table.
        /// </summary>
        private static Level createLevel6()
        {
            float[] stars = { 20f, 16f, 14f };

            LevelBoards boards = new LevelBoards();

            Vector2D[] boardParamArray = 
            {
                new Vector2D(-0.5f, -0f),
                new Vector2D(3f, 0),
                new Vector2D(0.5f, 0.15f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray);
            // PI/16 is 11.25 degrees, the only use of that angle in the file.
            LevelBoardsBuilder.roundBoards(boards, 2, 0.38f, (float) Math.PI / 16);

            Vector2D[] boardParamArray2 = 
            {
                new Vector2D(2.5f, 0.1f),
                new Vector2D(1.5f, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray2);

            Vector2D[] boardParamArray3 = 
            {
                new Vector2D(1.5f, -0.2f),
                new Vector2D(4f, 0),
                new Vector2D(2f, 3f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray3);
            LevelBoardsBuilder.roundBoards(boards, 2, 1.5f, (float) Math.PI / 18);

            // After the first entry, the four entries (2, 0), (0, -1), (-2, 0) and (0, 1) add up
            // to (0, 0). The later five-entry table repeats this pattern with y 0.3, and neither
            // table is rounded.
            Vector2D[] boardParamArray4 = 
            {
                new Vector2D(3.8f, 2.95f),

                new Vector2D(2, 0),
                new Vector2D(0, -1),
                new Vector2D(-2, 0),
                new Vector2D(0, 1),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray4);

            Vector2D[] boardParamArray5 = 
            {
                new Vector2D(3, -1),
                new Vector2D(8, 0),
                new Vector2D(2, 2),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray5);
            LevelBoardsBuilder.roundBoards(boards, 2, 1f, (float) Math.PI / 18);

            Vector2D[] boardParamArray6 = 
            {
                new Vector2D(2.8f, 2.35f),

                new Vector2D(2, 0),
                new Vector2D(0, -0.3f),
                new Vector2D(-2, 0),
                new Vector2D(0, 0.3f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray6);

            Vector2D[] boardParamArray7 = 
            {
                new Vector2D(3.5f, -4),
                new Vector2D(9, 1),
                new Vector2D(1, 1),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray7);
            LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, (float) Math.PI / 21);

            // The only template in the file with all four makeBoard values non-zero. It feeds a
            // 0.8-value arc over 1.55 PI.
            Board board = LevelBoardsBuilder.makeBoard(0.75f, 0.55f, 1.7f, 1.55f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board, 0.8f, (float) Math.PI * 1.55f);

            Vector2D[] boardParamArray8 = 
            {
                new Vector2D(0.42f, -0.68f),
                new Vector2D(1, -1),
                new Vector2D(3, 0),
                new Vector2D(10, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray8);
            // PI/30 is 6 degrees, the smallest rounding angle here. It is applied with count 3 to
            // the four-entry closing table.
            LevelBoardsBuilder.roundBoards(boards, 3, 0.4f, (float)Math.PI / 30);

            return new Level(boards, stars);
        }

        /// <summary>
        /// Level 7 has the widest star spread in the file, 30, 18 and 12. Three short unrounded
        /// tables come before a rounded section, an arc and a long alternating finish.
        /// </summary>
        private static Level createLevel7()
        {
            float[] stars = { 30f, 18f, 12f };

            LevelBoards boards = new LevelBoards();

            Vector2D[] boardParamArray = 
            {
                new Vector2D(-0.5f, -0),
                new Vector2D(2.5f, 0),

                new Vector2D(0.3f, -0.3f),
                new Vector2D(0f, -2.5f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray);

            Vector2D[] boardParamArray2 = 
            {
                new Vector2D(0.8f, 0),
                new Vector2D(0f, 2.5f),

                new Vector2D(0.3f, 0.3f),
                new Vector2D(2f, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray2);

            Vector2D[] boardParamArray3 = 
            {
                new Vector2D(-0.3f, 0.3f),
                new Vector2D(0.3f, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray3);

            Vector2D[] boardParamArray4 = 
            {
                new Vector2D(-5, -3.8f),
                new Vector2D(6, 0),

                new Vector2D(0.5f, 3),
                new Vector2D(0.1f, 1),
                new Vector2D(0.1f, 0),
                new Vector2D(1, -4),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray4);
            // Count 5, offset 0.6, 10 degrees, on the six-entry table opening with (-5, -3.8).
            LevelBoardsBuilder.roundBoards(boards, 5, 0.6f, (float)Math.PI / 18);

            Board board = LevelBoardsBuilder.makeBoard(0, 0, 1, -4);
            // Same template values as level 3's arc and the same 0.85 PI angle, but a value of 0.8
            // instead of 1.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, board, 0.8f, (float) Math.PI * 0.85f);

            // After (1.6, 2.4) and (4, 0), sixteen entries alternate (0.3, 0.1) and (0.3, -0.1)
            // before the closing (10, 0).
            Vector2D[] boardParamArray8 = 
            {
                new Vector2D(1.6f, 2.4f),
                new Vector2D(4, 0),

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
                new Vector2D(0.3f, 0.1f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.3f, 0.1f),
                new Vector2D(0.3f, -0.1f),
                new Vector2D(0.3f, 0.1f),
                new Vector2D(0.3f, -0.1f),

                new Vector2D(10, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray8);

            return new Level(boards, stars);
        }

        /// <summary>
        /// Level 8 has the highest star values, 39, 33 and 27, and no arcs. Every table except the
        /// opening one is followed by at least one roundBoards call, several of them in pairs with
        /// opposite signs.
        /// </summary>
        private static Level createLevel8()
        {
            float[] stars = { 39f, 33f, 27f };

            LevelBoards boards = new LevelBoards();

            Vector2D[] boardParamArray = 
            {
                new Vector2D(-0.5f, 0),
                new Vector2D(2, 0),
                new Vector2D(0.8f, 2),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray);
            LevelBoardsBuilder.roundBoards(boards, 2, 0.6f,  (float) Math.PI / 18);

            Vector2D[] boardParamArray2 = 
            {
                new Vector2D(1.3f, -1),
                new Vector2D(-0.2f, 1),
                new Vector2D(1, 1),
                new Vector2D(1, 0),
                new Vector2D(1, -1),
                new Vector2D(-0.2f, -1),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray2);
            // Count 5 on the six-entry table, with offset -0.6 and -PI/19.
            LevelBoardsBuilder.roundBoards(boards, 5, -0.6f, (float) -Math.PI / 19);

            Vector2D[] boardParamArray3 = 
            {
                new Vector2D(1, -0.5f),
                new Vector2D(-0.2f, 1),
                new Vector2D(1, 0.2f),
                new Vector2D(1, -0.2f),
                new Vector2D(1, -1),
                new Vector2D(1, 0),

                new Vector2D(0.5f, 0.5f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray3);
            // A pair of count-6 calls on the seven-entry table: negative offset and angle first,
            // then positive.
            LevelBoardsBuilder.roundBoards(boards, 6, -0.6f, (float) -Math.PI / 19);
            LevelBoardsBuilder.roundBoards(boards, 6, 0.6f, (float) Math.PI / 19);

            Vector2D[] boardParamArray4 = 
            {
                new Vector2D(1, -1),
                new Vector2D(0, 2),
                new Vector2D(2, 0),
                new Vector2D(0, -2),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray4);
            LevelBoardsBuilder.roundBoards(boards, 3, -0.6f, (float) -Math.PI / 19);

            Vector2D[] boardParamArray5 = 
            {
                new Vector2D(1, -0.5f),
                new Vector2D(-0.2f, 1.2f),
                new Vector2D(1.5f, 0.2f),
                new Vector2D(0.5f, 1),
                new Vector2D(1, 0),
                new Vector2D(1, -1),
                new Vector2D(0, -0.5f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray5);
            // The angles differ in size as well as sign: PI/18 is 10 degrees and PI/19 is about
            // 9.47 degrees.
            LevelBoardsBuilder.roundBoards(boards, 6, 0.2f, (float) Math.PI / 18);
            LevelBoardsBuilder.roundBoards(boards, 6, -0.2f, (float) -Math.PI / 19);

            // Differs from the previous table only in its first entry's y (-0.7 instead of -0.5)
            // and in its fifth entry, (1.5, 0.7) instead of (1, 0).
            Vector2D[] boardParamArray6 = 
            {
                new Vector2D(1, -0.7f),
                new Vector2D(-0.2f, 1.2f),
                new Vector2D(1.5f, 0.2f),
                new Vector2D(0.5f, 1),
                new Vector2D(1.5f, 0.7f),
                new Vector2D(1, -1),
                new Vector2D(0, -0.5f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray6);
            LevelBoardsBuilder.roundBoards(boards, 6, 0.2f, (float) Math.PI / 18);
            LevelBoardsBuilder.roundBoards(boards, 6, -0.2f, (float) -Math.PI / 19);

            // This table and the next two share their second and fourth entries and the same
            // rounding (count 3, -0.6, -PI/18). They differ in their first entries, (1, 0), (1,
            // -0.5) and (1, -1), and in their third entries, (2, 2), (2, 1.5) and (2.5, 2.5).
            Vector2D[] boardParamArray7 = 
            {
                new Vector2D(1, 0),
                new Vector2D(0.2f, 0.8f),
                new Vector2D(2, 2),
                new Vector2D(1, -0.5f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray7);
            LevelBoardsBuilder.roundBoards(boards, 3, -0.6f, (float) -Math.PI / 18);

            Vector2D[] boardParamArray8 = 
            {
                new Vector2D(1, -0.5f),
                new Vector2D(0.2f, 0.8f),
                new Vector2D(2, 1.5f),
                new Vector2D(1, -0.5f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray8);
            LevelBoardsBuilder.roundBoards(boards, 3, -0.6f, (float) -Math.PI / 18);

            Vector2D[] boardParamArray9 = 
            {
                new Vector2D(1, -1),
                new Vector2D(0.2f, 0.8f),
                new Vector2D(2.5f, 2.5f),
                new Vector2D(1, -0.5f),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray9);
            LevelBoardsBuilder.roundBoards(boards, 3, -0.6f, (float) -Math.PI / 18);

            Vector2D[] boardParamArray10 = 
            {
                new Vector2D(1, 0),
                new Vector2D(3, 0),
                new Vector2D(2.5f, 0),
                new Vector2D(10, 0),
            };
            LevelBoardsBuilder.addBoards(boards, boardParamArray10);
            // The final table, ending in (10, 0), is rounded with the same count 3, -0.6 and
            // -PI/18 as the three tables before it.
            LevelBoardsBuilder.roundBoards(boards, 3, -0.6f, (float) -Math.PI / 18);

            return new Level(boards, stars);
        }
    }
}
