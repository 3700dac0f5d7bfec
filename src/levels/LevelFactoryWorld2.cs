/*
 * Builds the eight levels of this world from hard-coded numbers. Each createLevelN makes its own
 * LevelBoards and hands it to a fixed series of LevelBoardsBuilder calls (addBoards, roundBoards,
 * addBoardsInCircle), then wraps it with a three-value threshold array in a new Level. The boards
 * object is local to each method and every builder call receives it in turn, so the call order is
 * the order in which pieces reach it. createLevels runs all eight builders and returns them in
 * level order, with nothing cached. In every level the first array passed to addBoards begins with
 * (-0.5, 0), and the last one ends with (10, 0).
 */
using BikeraceWP.bikerace;
using BikeraceWP.common;

namespace BikeraceWP.levels
{
    /// <summary>
    /// Keeps no state: every member is static and each builder holds its boards only in a local
    /// variable, so calls never see each other's data.
    /// </summary>
    class LevelFactoryWorld2
    {

        /// <summary>
        /// Index 0 holds level 1 and index 7 holds level 8. Because the builders share nothing, the
        /// order of calls inside the initializer does not change any level. Each call of this
        /// method builds eight new Level objects.
        /// </summary>
        public static Level[] createLevels()
        {
            return new Level[] {createLevel1(),createLevel2(),createLevel3(),createLevel4(),createLevel5(),createLevel6(),createLevel7(),createLevel8()};
        }

        static Level createLevel1()
        {
            // Three values in descending order (17 > 12 > 9), like the threshold array of every
            // level here. The array is passed as is to the Level constructor at the end.
            float[] thresholds = new float[]{17f,12f,9f};
            // A fresh collection per call, so no two levels or two calls ever share a LevelBoards
            // instance.
            LevelBoards boards = new LevelBoards();

            var a = new Vector2D[]{new Vector2D(-0.5f, 0), new Vector2D (1, 0),new Vector2D (1f, 0f),new Vector2D (1f, 0f)};
            LevelBoardsBuilder.addBoards(boards, a);

            // roundBoards takes the boards collection, a board count, a float and a final value
            // from LevelFactory.toRad. It runs after the addBoards call above it, so it sees only
            // what has been added so far; moving it changes that state.
            LevelBoardsBuilder.roundBoards(boards, 2, 0.6f, LevelFactory.toRad(10));
            
            // The second point is written as the first plus an offset: (0.95, -0.1) to (0.95 +
            // 0.95, -0.1), which is (1.9, -0.1).
            Board boardCircle = LevelBoardsBuilder.makeBoard(0.95f, -0.1f, 0.95f+0.95f, -0.1f);
            // Every addBoardsInCircle call in this class passes 25 as its count. boardCircle is
            // one variable that is reassigned before each such call, so each call gets only the
            // board made just before it.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle,0.8f,LevelFactory.toRad(270));

            // This works out to endpoints (-0.6, -3.5) and (-0.2, -5.0).
            boardCircle = LevelBoardsBuilder.makeBoard(-0.6f, -3.5f, (-0.6f)+0.4f, (-3.5f)-1.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle,0.8f,LevelFactory.toRad(225));

            // This works out to endpoints (-3, 1.4) and (-4, 1.1).
            boardCircle = LevelBoardsBuilder.makeBoard(-3f,1.4f,(-3f)-1f,1.4f-.3f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle,1.2f,LevelFactory.toRad(207));

            // A second addBoards call after three circle calls; the roundBoards below follows it
            // and so runs against the collection as it stands after all three circles and this
            // array.
            var c = new Vector2D[] { new Vector2D(5, 0), new Vector2D(4f, 0), new Vector2D(1f, 1f)};
            LevelBoardsBuilder.addBoards(boards, c);
            LevelBoardsBuilder.roundBoards(boards, 2, 0.6f, LevelFactory.toRad(10));

            var d = new Vector2D[]{new Vector2D (2, 1),new Vector2D (2, 0),new Vector2D (10, 0)  };
            LevelBoardsBuilder.addBoards(boards, d);


            return new Level(boards,thresholds);
        }

        static Level createLevel2()
        {
            // Descending again: 25 > 16 > 13.
            float[] thresholds = new float[]{25f,16f,13f};
            LevelBoards boards = new LevelBoards();

            var a = new Vector2D[]{new Vector2D(-0.5f, 0), new Vector2D (1, 0)};
            LevelBoardsBuilder.addBoards(boards, a);

            // The two points differ in both axes, from (0, 0) to (2, -4), unlike the level-1
            // boards, which kept one coordinate fixed.
            Board boardCircle = LevelBoardsBuilder.makeBoard(0f, 0, 2, -4f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle,4f,LevelFactory.toRad(72));


            var b = new Vector2D[]{new Vector2D (0f, 0),new Vector2D (0.5f, 0), new Vector2D (1.5f, 1.5f)};
            LevelBoardsBuilder.addBoards(boards, b);
            LevelBoardsBuilder.roundBoards(boards, 2, 0.9f, LevelFactory.toRad(10));
            
            // The y components +3 and -3 cancel, with a short (0.1, 0) entry between them.
            var c = new Vector2D[]{new Vector2D(2, -2), new Vector2D(1f, 3f), new Vector2D(0.1f, 0), new Vector2D(1f, -3f)};
            LevelBoardsBuilder.addBoards(boards, c);

            // Holds the same kind of cancelling pair as the array above, with +4 and -4 around a
            // (0.2, 0) entry.
            var d = new Vector2D[]{new Vector2D(2, 2), new Vector2D(1.5f, -1.5f), new Vector2D(3f, 0), new Vector2D(1f, 4f), new Vector2D(0.2f, 0), new Vector2D(1f, -4f), new Vector2D(3f, 0), new Vector2D(0.5f, 0.5f)};
            LevelBoardsBuilder.addBoards(boards, d);

            // A count of 7 is the largest literal count any roundBoards call gets in this class.
            // It follows two addBoards calls in a row, so the collection holds both arrays when it
            // runs.
            LevelBoardsBuilder.roundBoards(boards, 7, 0.9f, LevelFactory.toRad(10));

            var e = new Vector2D[]{ new Vector2D(2, 1), new Vector2D(1.5f, -1.5f), new Vector2D(3f, 0f), new Vector2D(0.5f, 0.2f) };
            LevelBoardsBuilder.addBoards(boards, e);

            LevelBoardsBuilder.roundBoards(boards, 3, 0.5f, LevelFactory.toRad(10));

            var f = new Vector2D[] { new Vector2D(1.5f, 0f), new Vector2D(1.3f, -0.2f) };
            LevelBoardsBuilder.addBoards(boards, f);
            
            // This board runs along the x axis from (0, 0) to (1, 0) and feeds a circle call with
            // 2.5 as its fourth argument.
            boardCircle = LevelBoardsBuilder.makeBoard(0f, 0, 1, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2.5f, LevelFactory.toRad(270));

            var g = new Vector2D[]{new Vector2D(-3, -5), new Vector2D(10, 0F), new Vector2D(10f, 0)};
            LevelBoardsBuilder.addBoards(boards, g);

            return new Level(boards, thresholds);
        }

        static Level createLevel3()
        {
            float[] thresholds = new float[]{24f,19f,16f};
            LevelBoards boards = new LevelBoards();

            Vector2D[] a = new Vector2D[]{new Vector2D(-0.5f, 0), new Vector2D (1, 0)};
            LevelBoardsBuilder.addBoards(boards, a);

            
            Board boardCircle = LevelBoardsBuilder.makeBoard(0f, 0, 1f, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 1f, LevelFactory.toRad(180));

            // Several entries here have negative x components; the arrays are passed unchanged, so
            // any sign handling is left to addBoards.
            Vector2D[] b = new Vector2D[]{new Vector2D(0, 0f), new Vector2D (-2f, -0.4f), new Vector2D(-0.2f,-0.2f),new Vector2D(-0.3f,0.3f),new Vector2D( -3.0f,0f) };
            LevelBoardsBuilder.addBoards(boards, b);

            // After the first two entries come six alternating pairs (0.25, 0.25) and (0.25,
            // -0.25), whose y parts cancel within each pair. The array closes with (4, 0).
            Vector2D[] c = new Vector2D[] { new Vector2D(-3f, 0), new Vector2D(2f, -2.4f), new Vector2D(0.25f, 0.25f), new Vector2D(0.25f, -0.25f), new Vector2D(0.25f, 0.25f), new Vector2D(0.25f, -0.25f), new Vector2D(0.25f, 0.25f), new Vector2D(0.25f, -0.25f), new Vector2D(0.25f, 0.25f), new Vector2D(0.25f, -0.25f), new Vector2D(0.25f, 0.25f), new Vector2D(0.25f, -0.25f), new Vector2D(0.25f, 0.25f), new Vector2D(0.25f, -0.25f), new Vector2D(4f, 0f) };
            LevelBoardsBuilder.addBoards(boards, c);

            

            Vector2D[] e= new Vector2D[]{ new Vector2D(0, 0), new Vector2D(1f, 0f), new Vector2D(1f, 0f) };
            LevelBoardsBuilder.addBoards(boards, e);
            LevelBoardsBuilder.roundBoards(boards, 2, 0.4f, LevelFactory.toRad(12));



            Vector2D[] g = new Vector2D[] { new Vector2D(1.5f, 1f), new Vector2D(0f, -2) };
            LevelBoardsBuilder.addBoards(boards, g);

            Vector2D[] h = new Vector2D[] { new Vector2D(-1.5f, 1f), new Vector2D(0f, -2), new Vector2D(3f, 0f) };
            LevelBoardsBuilder.addBoards(boards, h);

            boardCircle = LevelBoardsBuilder.makeBoard(0f, 0, 0.3f, 1f);
            // Both the fourth argument (-0.8) and the final toRad value (from -153) are negative
            // here. Level 7 and level 8 do the same, and every such call in this class passes both
            // signs together.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, -0.8f, LevelFactory.toRad(-153));


            Vector2D[] i = new Vector2D[] { new Vector2D(0f, 0f),new Vector2D(3f,0f)};
            LevelBoardsBuilder.addBoards(boards, i);

            boardCircle = LevelBoardsBuilder.makeBoard(0f, 0, 0, -1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 0.8f, LevelFactory.toRad(180));


            // The middle entry (0.01, 0.1) is far smaller than its neighbours. It is a literal
            // like the others, so changing it affects only this level.
            Vector2D[] j = new Vector2D[] { new Vector2D(0f, 0f), new Vector2D(0.01f, 0.1f),new Vector2D(3f,0f)};
            LevelBoardsBuilder.addBoards(boards, j);

            Vector2D[] k = new Vector2D[] { new Vector2D(0f, 0f), new Vector2D(1f,0), new Vector2D (1f, 0f) };
            LevelBoardsBuilder.addBoards(boards, k);
            LevelBoardsBuilder.roundBoards(boards, 2, 0.4f, LevelFactory.toRad(12));

            // These two arrays (l, m) each contain a (0, negative) entry, (0, -3.5) and (0, -2.5),
            // after a leading entry with positive y.
            Vector2D[] l = new Vector2D[] { new Vector2D(1.5f, 2.5f), new Vector2D(0f, -3.5f) };
            LevelBoardsBuilder.addBoards(boards, l);

            Vector2D[] m = new Vector2D[] { new Vector2D(-1.5f, 1f),new Vector2D(0f,-2.5f),new Vector2D(4f,0) };
            LevelBoardsBuilder.addBoards(boards, m);

            Vector2D[] n = new Vector2D[] { new Vector2D(0f, 0f), new Vector2D(10f, 0f) };
            LevelBoardsBuilder.addBoards(boards, n);

            return new Level(boards, thresholds);
        }

        static Level createLevel4()
        {
            // Descending: 20 > 16 > 13.
            float[] thresholds = new float[]{20f,16f,13f};
            LevelBoards boards = new LevelBoards();

            Vector2D[] a0 = new Vector2D[]{new Vector2D(-0.5f, 0), new Vector2D (1, 0),new Vector2D(1f, -0.5f),new Vector2D(2f, -2f),new Vector2D (3, 0) };
            LevelBoardsBuilder.addBoards(boards, a0);

            // Unlike the literal counts elsewhere, this passes boards.getNumBoards(), the number
            // held at this moment, which includes everything added by a0. The final argument is a
            // raw float instead of a LevelFactory.toRad result.
            LevelBoardsBuilder.roundBoards(boards, boards.getNumBoards(), 0.9f, 0.16534698f);

            Vector2D[] a = new Vector2D[] { new Vector2D(1.5f, -0.2F), new Vector2D(1.5f, 0) };
            LevelBoardsBuilder.addBoards(boards, a);
            LevelBoardsBuilder.roundBoards(boards, 2, 0.9f, LevelFactory.toRad(10));

            // Six addBoardsInCircle calls follow one another with no addBoards between them, each
            // with its own makeBoard result.
            Board boardCircle = LevelBoardsBuilder.makeBoard(0f, 0, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 1.2f, LevelFactory.toRad(90));

            // Both endpoints share x = 0.2, so this board is the only one in the run whose two
            // points differ in y alone.
            boardCircle = LevelBoardsBuilder.makeBoard(0.2f, 1.6f, 0.2f, 2.6f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 1.2f, LevelFactory.toRad(90));


            boardCircle = LevelBoardsBuilder.makeBoard(0f, 0f, -1, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 0.8f, LevelFactory.toRad(180));

            boardCircle = LevelBoardsBuilder.makeBoard(1.4f, -0.5f, 2.4f, -0.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 1.5f, LevelFactory.toRad(180));

            boardCircle = LevelBoardsBuilder.makeBoard(-2f, 0f, -3f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2f, LevelFactory.toRad(90));

            boardCircle = LevelBoardsBuilder.makeBoard(-0.4f, -3f, -0.2f, -4f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2f, LevelFactory.toRad(108));


            // The roundBoards below passes count 3 and runs after this four-entry array.
            Vector2D[] b = new Vector2D[]{new Vector2D(6f, 1f), new Vector2D(3f, 0), new Vector2D (1, 3), new Vector2D(2f, 0f)};
            LevelBoardsBuilder.addBoards(boards, b);
            LevelBoardsBuilder.roundBoards(boards, 3, 0.9f, LevelFactory.toRad(10));

            Vector2D[] c = new Vector2D[] { new Vector2D(1f, 1f), new Vector2D(0f, -2) };
            LevelBoardsBuilder.addBoards(boards, c);

            Vector2D[] e = new Vector2D[] { new Vector2D(-1f, 1f), new Vector2D(0f, -3), new Vector2D(6f, 0f) , new Vector2D(10f, 0f)};
            LevelBoardsBuilder.addBoards(boards, e);

            return new Level(boards, thresholds);
        }

        static Level createLevel5()
        {
            // Descending: 32 > 25 > 19.
            float[] thresholds = new float[]{32f,25f,19f};
            LevelBoards boards = new LevelBoards();

            // After the start entry, (0, 0.2), (0.2, 0) and (0, -0.2) have y parts that sum to
            // zero.
            Vector2D[] a0 = new Vector2D[]{ new Vector2D(-0.5f, 0), new Vector2D (2, 0f),new Vector2D (0f, 0.2f),new Vector2D (0.2f, 0f),new Vector2D (0, -0.2f) };
            LevelBoardsBuilder.addBoards(boards, a0);
            
            Vector2D[] a = new Vector2D[] { new Vector2D(0f,0), new Vector2D (2f, 0), new Vector2D (1f, 2f) };
            LevelBoardsBuilder.addBoards(boards, a);

            LevelBoardsBuilder.roundBoards(boards, 2, 0.6f, LevelFactory.toRad(10));

            
            // The middle holds repeated (0.3, 0.1)/(0.3, -0.1) pairs whose y parts cancel, then
            // (1, 0), then repeated (0.1, 0.2)/(0.2, 0.1) pairs. The pairs are spelled out entry
            // by entry, so changing one pattern means editing each copy.
            Vector2D[] b = new Vector2D[]{ new Vector2D(0f, 0), new Vector2D(0.05f, 0.2f), 
                new Vector2D(0.2f, 0.05f),new Vector2D(0.5f, 1f),new Vector2D(0.1f, 0),
                new Vector2D(1f,-3.25f),new Vector2D(2f, 0),new Vector2D(0.3f, 0.1f),
                new Vector2D(0.3f, -0.1f),new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
                new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),new Vector2D(0.3f, 0.1f),
                new Vector2D(0.3f, -0.1f),new Vector2D(1f, 0),new Vector2D(0.1f, 0.2f),
                new Vector2D(0.2f, 0.1f),new Vector2D(0.1f, 0.2f),new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),new Vector2D(0.2f, 0.1f),new Vector2D(0.1f, 0.2f),
                new Vector2D(0.2f, 0.1f),new Vector2D(0.1f, 0.2f),new Vector2D(0.2f, 0.1f),
                new Vector2D(0.1f, 0.2f),new Vector2D(0.2f, 0.1f)
            };
            LevelBoardsBuilder.addBoards(boards, b);
            
            Vector2D[] c1 = new Vector2D[] { new Vector2D(0f, 0), new Vector2D(1f, -2) };
            LevelBoardsBuilder.addBoards(boards, c1);

            // The numbers match the array c1 above, (0, 0) and (1, -2). Changing one does not
            // change the other.
            Board boardCircle = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, -2f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 0.8f, LevelFactory.toRad(144));

            // The repeated (0.1, 0.2)/(0.2, 0) pairs are literal copies; adding or removing a pair
            // changes only this array.
            Vector2D[] c = new Vector2D[]{ new Vector2D(1, 1.8F), new Vector2D(1f, 0), new Vector2D (2f, 0),new Vector2D (0.1f, 0.2f),new Vector2D(0.2f,0f),new Vector2D(0.1f, 0.2f),new Vector2D(0.2f,0f),new Vector2D(0.1f, 0.2f),new Vector2D(0.2f,0f),new Vector2D(0.1f, 0.2f),new Vector2D(0.2f,0f),new Vector2D(0.1f, 0.2f),new Vector2D(0.2f,0f),new Vector2D(0.1f, 0.2f),new Vector2D(0.2f,0f),new Vector2D(0.1f, 0.2f),new Vector2D(0.2f,0f),new Vector2D (2f, 0),new Vector2D (10f, 0)  };
            LevelBoardsBuilder.addBoards(boards, c);


            return new Level(boards, thresholds);
        }

        static Level createLevel6()
        {
            // Descending: 25 > 18 > 13.
            float[] thresholds = new float[]{25f,18f,13f};
            LevelBoards boards = new LevelBoards();

            Vector2D[] a0 = new Vector2D[]{new Vector2D (-0.5f, 0f), new Vector2D(2f, 0f),new Vector2D (2, 4),new Vector2D(0.2f, 1f),new Vector2D (2f, 0f),new Vector2D(0.4f, 0.2f) };
            LevelBoardsBuilder.addBoards(boards, a0);

            // Count 5 after a six-entry array, with 0.5 as the float argument.
            LevelBoardsBuilder.roundBoards(boards, 5, 0.5f, LevelFactory.toRad(10));

            Vector2D[] a = new Vector2D[] { new Vector2D(1.5f, -0.2F), new Vector2D(2f, -1.5f) };
            LevelBoardsBuilder.addBoards(boards, a);
            Vector2D[] b = new Vector2D[] { new Vector2D(-2f, 1.5F), new Vector2D(2f, 0.5f),new Vector2D(0.5f, 0.6f) };
            LevelBoardsBuilder.addBoards(boards, b);

            LevelBoardsBuilder.roundBoards(boards, 2, 0.5f, LevelFactory.toRad(10));


            // The first of five circle calls in this level. Its board ends at (2.5, -0.5), while
            // the next four all use (1.5, 0.4) to (2.5, -0.1).
            Board boardCircle = LevelBoardsBuilder.makeBoard(1.5f, 0, 2.5f, -0.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2f, LevelFactory.toRad(54));

            // From here to the last circle call the level alternates the same two-entry array
            // (1.5, -2.4), (0, 2) with the same circle call. There are four arrays and five circle
            // calls in all, each a separate copy, so editing one changes only that repetition.
            Vector2D[] c = new Vector2D[] { new Vector2D(1.5f, -2.4F), new Vector2D(0f, 2) };
            LevelBoardsBuilder.addBoards(boards, c);

            boardCircle = LevelBoardsBuilder.makeBoard(1.5f, 0.4f, 2.5f, -0.1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2f, LevelFactory.toRad(54));

            Vector2D[] d = new Vector2D[] { new Vector2D(1.5f, -2.4F), new Vector2D(0f, 2) };
            LevelBoardsBuilder.addBoards(boards, d);

            boardCircle = LevelBoardsBuilder.makeBoard(1.5f, 0.4f, 2.5f, -0.1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2f, LevelFactory.toRad(54));

            Vector2D[] e = new Vector2D[] { new Vector2D(1.5f, -2.4F), new Vector2D(0f, 2) };
            LevelBoardsBuilder.addBoards(boards, e);

            boardCircle = LevelBoardsBuilder.makeBoard(1.5f, 0.4f, 2.5f, -0.1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2f, LevelFactory.toRad(54));

            Vector2D[] e2 = new Vector2D[] { new Vector2D(1.5f, -2.4F), new Vector2D(0f, 2) };
            LevelBoardsBuilder.addBoards(boards, e2);

            boardCircle = LevelBoardsBuilder.makeBoard(1.5f, 0.4f, 2.5f, -0.1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2f, LevelFactory.toRad(54));

            Vector2D[] f = new Vector2D[] { new Vector2D(0f, 0), new Vector2D(2f,0f)};
            LevelBoardsBuilder.addBoards(boards, f);

            // The entries (-29, -3) and (25, 0) are far larger than the others in this level; they
            // are passed unchanged like every other entry.
            Vector2D[] g = new Vector2D[] {new Vector2D(-29, -3), new Vector2D(25f, 0f)};
            LevelBoardsBuilder.addBoards(boards, g);

            boardCircle = LevelBoardsBuilder.makeBoard(0f, 0, 1f, 0);
            // The final argument is a raw float instead of a LevelFactory.toRad result.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2f, 0.5654867f);

            Vector2D[] h = new Vector2D[]{ new Vector2D(2, 1), new Vector2D(5f, 0), new Vector2D (10, 0)  };
            LevelBoardsBuilder.addBoards(boards, h);


            return new Level(boards, thresholds);
        }

        static Level createLevel7()
        {
            // Descending: 40 > 25 > 20.
            float[] thresholds = new float[]{40f,25f,20f};
            LevelBoards boards = new LevelBoards();

            Vector2D[] a1 = new Vector2D[]{ new Vector2D(-0.5f, 0), new Vector2D (2, 0),new Vector2D (0.5f, 0) };
            LevelBoardsBuilder.addBoards(boards, a1);

            Board boardCircle = LevelBoardsBuilder.makeBoard(0f, -1.1f, 1f, -1.1f);
            // All four circle calls that follow pass a negative fourth argument (-1.2) together
            // with LevelFactory.toRad(-360).
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, -1.2f, LevelFactory.toRad(-360));

            // The same arguments appear again at the fourth circle call below, so that board and
            // circle are added twice, once on each side of the (-3.2, -2.4) call.
            boardCircle = LevelBoardsBuilder.makeBoard(3.2f, -2.4f, 3.2f+0.8f, -2.4f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, -1.2f, LevelFactory.toRad(-360));

            // This works out to endpoints (-3.2, -2.4) and (-2.0, -2.4).
            boardCircle = LevelBoardsBuilder.makeBoard(-3.2f, -2.4f, -3.2f+1.2f, -2.4f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, -1.2f, LevelFactory.toRad(-360));

            boardCircle = LevelBoardsBuilder.makeBoard(3.2f, -2.4f, 3.2f+0.8f, -2.4f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, -1.2f, LevelFactory.toRad(-360));

            // The entry (0, -12) follows (1.5, 10), and the next array begins with (-5.8, -1.5).
            // Its y parts are larger than any other entry in this level.
            Vector2D[] d = new Vector2D[] {new Vector2D(1.5f, 10f), new Vector2D(0f, -12)};
            LevelBoardsBuilder.addBoards(boards, d);

            Vector2D[] e = new Vector2D[] { new Vector2D(-5.8f, -1.5f), new Vector2D(2f,0f),new Vector2D(2f,0f)};
            LevelBoardsBuilder.addBoards(boards, e);

            Vector2D[] f = new Vector2D[] { new Vector2D(0f, 0), new Vector2D(3f, 0), new Vector2D(5f, -2f)};
            LevelBoardsBuilder.addBoards(boards, f);
            // 1 as the float argument and toRad(6) for the last value; this is one of two
            // roundBoards calls in this level, the other closing it.
            LevelBoardsBuilder.roundBoards(boards, 3, 1f,LevelFactory.toRad(6));

            boardCircle = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2f, LevelFactory.toRad(135));

            boardCircle = LevelBoardsBuilder.makeBoard(-3f, 2.5f, -3f-1f, 2.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 1.2f, LevelFactory.toRad(225));


            boardCircle = LevelBoardsBuilder.makeBoard(6f, 0f, 7f, -1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 2f, LevelFactory.toRad(180));

            // "-2.2f+-1.4f" is addition of a negative value, so the second point is (-3.6, 1.5).
            boardCircle = LevelBoardsBuilder.makeBoard(-2.2f, 1.6f, -2.2f+-1.4f, 1.5f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 1.2f, LevelFactory.toRad(225));

            Vector2D[] g = new Vector2D[]{ new Vector2D(3, 1), new Vector2D(4f, 0), new Vector2D (10, 0)  };
            LevelBoardsBuilder.addBoards(boards, g);

            // The level ends with roundBoards instead of addBoards, so it runs against the whole
            // collection, including the closing (10, 0) array.
            LevelBoardsBuilder.roundBoards(boards, 2, 0.2f, LevelFactory.toRad(6));

            return new Level(boards, thresholds);
        }

        static Level createLevel8()
        {
            // Descending: 30 > 21 > 16.
            float[] thresholds = new float[]{30f,21f,16f};
            LevelBoards boards = new LevelBoards();

            Vector2D[] a = new Vector2D[] { new Vector2D(-0.5f, 0), new Vector2D(4f, 0), new Vector2D(0.3f, 1.2f) };
            LevelBoardsBuilder.addBoards(boards, a);
            // This call and the next roundBoards share the same raw float as their last argument
            // instead of a LevelFactory.toRad value. Editing one leaves the other unchanged.
            LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, 0.14959966f);

            Vector2D[] b = new Vector2D[] { new Vector2D(2f, 1f), new Vector2D(1.5f, -1.5f), new Vector2D(2.1f, 0), new Vector2D(1f, 4f)};
            LevelBoardsBuilder.addBoards(boards, b);
            LevelBoardsBuilder.roundBoards(boards, 3, 1.3f, 0.14959966f);


            // The entries (0.2, 1.5) and (1, -5) give this array the widest y swing in the level.
            Vector2D[] c = new Vector2D[] { new Vector2D(0f, 0), new Vector2D(0.2f, 1.5f), new Vector2D(0.2f, 0), new Vector2D(1f, -5), new Vector2D(1f, 0) };
            LevelBoardsBuilder.addBoards(boards, c);
            LevelBoardsBuilder.roundBoards(boards, 2, 0.9f, LevelFactory.toRad(10));

            Board boardCircle = LevelBoardsBuilder.makeBoard(0f, 0, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, 0.8f, LevelFactory.toRad(45));

            Vector2D[] d = new Vector2D[] { new Vector2D(4f, 1f), new Vector2D(2f, 2f), new Vector2D(2f, 0), new Vector2D(1f, 0) };
            LevelBoardsBuilder.addBoards(boards, d);
            LevelBoardsBuilder.roundBoards(boards, 3, 0.3f, LevelFactory.toRad(6));
            
            boardCircle = LevelBoardsBuilder.makeBoard(0f, 0, 1f, 1f);
            // A negative fourth argument (-0.8) is paired with a negative toRad value (-144), as
            // in level 3 and level 7.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, boardCircle, -0.8f,LevelFactory.toRad(-144));

            // (0.42, -0.68) is a plain literal like the rest; the roundBoards below runs with
            // count 3 after this four-entry array.
            Vector2D[] e = new Vector2D[]{ new Vector2D(0.42f,-0.68f), new Vector2D(1f, -1f), new Vector2D(2f,0F),new Vector2D (0.4f, 0.15f)};
            LevelBoardsBuilder.addBoards(boards, e);
            LevelBoardsBuilder.roundBoards(boards, 3, 0.4f, LevelFactory.toRad(12));

            Vector2D[] f = new Vector2D[] { new Vector2D(2.5f, 0.1f), new Vector2D(1.5f, 0) };
            LevelBoardsBuilder.addBoards(boards, f);

            Vector2D[] g = new Vector2D[]{ new Vector2D(1.5f,-0.2F), new Vector2D (2, 0), new Vector2D(10f, 0)  };
            LevelBoardsBuilder.addBoards(boards, g);

            return new Level(boards, thresholds);
        }


    }
}
