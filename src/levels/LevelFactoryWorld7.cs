/*
 * Assembles a fixed set of eight Level objects from hard-coded geometry. createLevels calls the
 * eight private builders in order and returns their results as an array, so index 0 holds the
 * createLevel1 result and index 7 the createLevel8 result. Each builder creates its own
 * LevelBoards and passes it through a sequence of LevelBoardsBuilder calls: addBoards with
 * Vector2D arrays, addBoardsInCircle with a Board from makeBoard, and sometimes roundBoards. It
 * then wraps the boards and a three-value limits array in a new Level. Within a method every call
 * acts on the same LevelBoards, so the order of the calls is the order in which their effects
 * reach it.
 */
using BikeraceWP.bikerace;
using BikeraceWP.common;

namespace BikeraceWP.levels
{
    /// <summary>
    /// Holds no instance state, and every member that does work is static, so the empty constructor
    /// plays no part in building levels.
    /// </summary>
    class LevelFactoryWorld7
    {
        public LevelFactoryWorld7()
        {
        }

        /// <summary>
        /// Each call returns a new array whose elements come from fresh builder calls, and each
        /// builder constructs its own LevelBoards and Level. Position in the initializer alone
        /// fixes which layout a caller gets by index: swapping the first two entries would put the
        /// createLevel2 geometry at index 0.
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

        private static Level createLevel1()
        {
            // Three values in strictly descending order (15 > 12 > 9.6), as in every builder here.
            // They reach the Level only through its constructor and take no part in the board
            // calls below.
            float[] limits = new float[] { 15f, 12f, 9.6f };

            // This single LevelBoards instance receives every builder call in the method, so each
            // call lands on whatever the earlier calls left in it.
            LevelBoards boards = new LevelBoards();

            Vector2D[] generators1 = {new Vector2D(-0.5f, 0.0f),	new Vector2D(2f, 0.0f)};
            LevelBoardsBuilder.addBoards(boards, generators1);

            // The makeBoard/addBoardsInCircle pair runs three times, each with 15 boards and the
            // same last two arguments. Only the first makeBoard argument changes: 1.5, then 2,
            // then 1.5 again. defaultBoard2 is reassigned each time, so each circle call receives
            // the Board current at that point.
            Board defaultBoard2 = LevelBoardsBuilder.makeBoard(1.5f, 0.0f, 1f, 0.0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, defaultBoard2, 0.4f, -6.2831855f);

            defaultBoard2 = LevelBoardsBuilder.makeBoard(2f, 0.0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, defaultBoard2, 0.4f, -6.2831855f);

            defaultBoard2 = LevelBoardsBuilder.makeBoard(1.5f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, defaultBoard2, 0.4f, -6.2831855f);


            Vector2D[] generators2 = {new Vector2D(-5f, -2.0f), new Vector2D(0.05f, 0.0f) };
            LevelBoardsBuilder.addBoards(boards, generators2);

            Board defaultBoard1 = LevelBoardsBuilder.makeBoard(0f, 0f, 0f, -1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 30, defaultBoard1, 3.2f, 3.3161256f);

            Vector2D[] generators3 = { new Vector2D(0.0f, 0.0f), new Vector2D(4f, -6f) };
            LevelBoardsBuilder.addBoards(boards, generators3);

            Board defaultBoard3 = LevelBoardsBuilder.makeBoard(0f, 0f, 4f, -6f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, defaultBoard3, 1f, 2.443461f);

            Vector2D[] generators4 = { new Vector2D(1.5f, 1.5f), new Vector2D( 0.0f, 2.0f) };
            LevelBoardsBuilder.addBoards(boards, generators4);

            Vector2D[] generators5 = { new Vector2D(0.0f, 1.5f), new Vector2D( 0.0f, 1.5f)};
            LevelBoardsBuilder.addBoards(boards, generators5);

            Vector2D[] generators6 = { new Vector2D(1.5f, -4.5f), new Vector2D( 0.0f, 2.0f) };
            LevelBoardsBuilder.addBoards(boards, generators6);

            Vector2D[] generators7 = { new Vector2D(0.0f, 1.8f), new Vector2D( 0.0f, 1.5f) };
            LevelBoardsBuilder.addBoards(boards, generators7);

            Vector2D[] generators8 = { new Vector2D(0.5f, -6f), new Vector2D(5f, -5f), new Vector2D(4f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators8);

            // Runs after all the calls above and before generators9, so it sees boards in the
            // state those calls left. Moving it past generators9 would change what it is applied
            // to.
            LevelBoardsBuilder.roundBoards(boards, 2, 0.8f, 0.16534698f);

            // Every builder in this file ends with an addBoards call whose last vector is (10, 0),
            // made just before the Level is constructed.
            Vector2D[] generators9 = { new Vector2D(0.0f, 0.0f),  new Vector2D(10f, 0f)};
            LevelBoardsBuilder.addBoards(boards, generators9);

            // Only the accumulated boards and the limits array are handed on; the local Board and
            // Vector2D variables are not kept by this method.
            return new Level(boards, limits);
        }

        private static Level createLevel2()
        {

            float[] limits = new float[] { 17f, 13.5f, 11.5f };

            LevelBoards boards = new LevelBoards();

            // Unlike the other seven builders, which open with (-0.5, 0), this one opens with (15,
            // -0).
            Vector2D[] generators1 = { new Vector2D(15f, -0f), new Vector2D(2f, 0f)};
            LevelBoardsBuilder.addBoards(boards, generators1);

            Vector2D[] generators2 = { new Vector2D(0.0f, 0.0f), new Vector2D(15f, -15f), new Vector2D(2f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators2);

            // The same last two arguments, 1.3 and 0.14959966, appear again in both roundBoards
            // calls of createLevel3, with counts 3 and 2 there.
            LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, 0.14959966f);

            Board defaultBoard1 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, defaultBoard1, 2f, 1.5707964f);

            Board defaultBoard2 = LevelBoardsBuilder.makeBoard(0.1f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, defaultBoard2, 0.2f, -6.2831855f);

            Vector2D[] generators3 = { new Vector2D(-5.5f, 1.5f), new Vector2D(3.5f, 0f)  };
            LevelBoardsBuilder.addBoards(boards, generators3);

            // Ten vectors: after (4, -2.5), the (4, 0) runs alternate with groups of three short
            // vectors. The group magnitude drops from 0.2 in the first group to 0.1 in the second.
            // createLevel3 opens with this sequence using 0.1 in both groups.
            Vector2D[] generators4 = { new Vector2D(4f, -2.5f), new Vector2D(4f, 0f), new Vector2D(0f, 0.2f), new Vector2D(0.2f, 0f), new Vector2D(0f, -0.2f),   new Vector2D(4f, 0f), new Vector2D(0f, 0.1f), new Vector2D(0.1f, 0f), new Vector2D(0f, -0.1f), new Vector2D(4f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators4);

            Vector2D[] generators5 = { new Vector2D(-15f, -1f), new Vector2D(25f, 0f), new Vector2D(10f, 0f)};
            LevelBoardsBuilder.addBoards(boards, generators5);


            return new Level(boards, limits);
        }

        private static Level createLevel3()
        {

            float[] limits = new float[] { 19f, 15f, 13.7f };

            LevelBoards boards = new LevelBoards();


            // Same shape as generators4 in createLevel2, but it starts at (-0.5, 0) instead of (4,
            // -2.5), and both short groups use 0.1.
            Vector2D[] generators1 = { new Vector2D(-0.5f, 0f), new Vector2D(4f, 0f), new Vector2D(0f, 0.1f), new Vector2D(0.1f, 0f), new Vector2D(0f, -0.1f), new Vector2D(4f, 0f), new Vector2D(0f, 0.1f), new Vector2D(0.1f, 0f), new Vector2D(0f, -0.1f), new Vector2D(4f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators1);
			
            Board defaultBoard2 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, defaultBoard2, 2f, 0.5235988f);

            Vector2D[] generators2 = { new Vector2D(0.75f, 0.375f), new Vector2D(1f, 0.5f)};
            LevelBoardsBuilder.addBoards(boards, generators2);

            Board defaultBoard3 = LevelBoardsBuilder.makeBoard(0f, 0f, 2f, 1f);
            // One of four 30-board circle calls in the file; the others are in createLevel1,
            // createLevel5 and createLevel6.
            LevelBoardsBuilder.addBoardsInCircle(boards, 30, defaultBoard3, 3f, 5.3232546f);

            Vector2D[] generators3 = { new Vector2D(2.2f, -2f), new Vector2D(2f, -2f),  new Vector2D(2f, 0f),  new Vector2D(1.5f, 2f) };
            LevelBoardsBuilder.addBoards(boards, generators3);

            // First of two roundBoards calls in this method (counts 3, then 2). Each sees only
            // what has been added to boards up to its own point in the sequence.
            LevelBoardsBuilder.roundBoards(boards, 3, 1.3f, 0.14959966f);

            Vector2D[] generators4 = { new Vector2D(4f, 4f), new Vector2D(0.25f, -0.25f) };
            LevelBoardsBuilder.addBoards(boards, generators4);

            Board defaultBoard5 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, -1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, defaultBoard5, 2f, 5.2359877f);

            Vector2D[] generators5 = { new Vector2D(-1.2f, -2.9f), new Vector2D(0.5f, -1f), new Vector2D(3f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators5);

            LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, 0.14959966f);
			
            Board defaultBoard6 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, defaultBoard6, 2f, 1.3962635f);

            Vector2D[] generators6 = { new Vector2D(0f, 0f), new Vector2D(5f, 0f), new Vector2D(10f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators6);

            return new Level(boards, limits);
        }

        private static Level createLevel4()
        {

            float[] limits = new float[] { 17f, 14.5f, 13.3f };

            LevelBoards boards = new LevelBoards();

            Vector2D[] generators1 = {new Vector2D(-0.5f, 0f),new Vector2D(2f, 0f) };

            LevelBoardsBuilder.addBoards(boards, generators1);
			
            Board defaultBoard2 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, defaultBoard2, 2f, 1.5707964f);

            Vector2D[] generators2 = { new Vector2D(0.7f, 1.8f), new Vector2D(0.5f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators2);

            // defaultBoard3 and defaultBoard4 come from identical makeBoard arguments and go to
            // identical circle calls (25 boards, 3f, 3.1415927f). Only the generators in between
            // differ: (0.7, 1.8) before the first and (0.7, 3.7) before the second, each followed
            // by (0.5, 0).
            Board defaultBoard3 = LevelBoardsBuilder.makeBoard(0f, 0f, 0f, -1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, defaultBoard3, 3f, 3.1415927f);

            Vector2D[] generators3 = { new Vector2D(0.7f, 3.7f), new Vector2D(0.5f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators3);

            Board defaultBoard4 = LevelBoardsBuilder.makeBoard(0f, 0f, 0f, -1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, defaultBoard4, 3f, 3.1415927f);

            Vector2D[] generators4 = { new Vector2D(0.5f, 2.5f), new Vector2D(5f, 0f), new Vector2D(10f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators4);

            return new Level(boards, limits);
        }

        private static Level createLevel5()
        {

            float[] limits = new float[] { 13f, 10.9f, 10.2f };

            LevelBoards boards = new LevelBoards();

            Vector2D[] generators1 = { new Vector2D(-0.5f, 0f), new Vector2D(2f, 0f)};
            LevelBoardsBuilder.addBoards(boards, generators1);
			
            Board defaultBoard2 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, defaultBoard2, 3f, 1.7453293f);

            // defaultBoard3 and defaultBoard4 share the same makeBoard arguments but are passed
            // with different counts, 30 and 12, and different last arguments.
            Board defaultBoard3 = LevelBoardsBuilder.makeBoard(0.15f, -1f, 0.15f, -2f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 30, defaultBoard3, 3f, 3.3161256f);

            Board defaultBoard4 = LevelBoardsBuilder.makeBoard(0.15f, -1f, 0.15f, -2f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, defaultBoard4, 3f, 1.5707964f);

            Vector2D[] generators2 = { new Vector2D(0f, 0f), new Vector2D(2f, 0f), new Vector2D(1f, 0.5f) };
            LevelBoardsBuilder.addBoards(boards, generators2);

            // Pairs 0.8 with 0.16534698, the same arguments as in createLevel1, whereas
            // createLevel6 pairs 0.8 with 0.12566371.
            LevelBoardsBuilder.roundBoards(boards, 2, 0.8f, 0.16534698f);

            // This call and the next differ only in their first two makeBoard values, (-13.2, 6.8)
            // against (5.5, 2). Both use 12 boards, 0.5 and the same last argument.
            Board defaultBoard5 = LevelBoardsBuilder.makeBoard(-13.2f, 6.8f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, defaultBoard5, 0.5f, -6.2831855f);

            Board defaultBoard6 = LevelBoardsBuilder.makeBoard(5.5f, 2f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, defaultBoard6, 0.5f, -6.2831855f);

            Vector2D[] generators3 = { new Vector2D(10f, -9f), new Vector2D(3f, 0f), new Vector2D(10f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators3);

            return new Level(boards, limits);
        }

        private static Level createLevel6()
        {

            float[] limits = new float[] { 22f, 17.5f, 15f };

            LevelBoards boards = new LevelBoards();


            Vector2D[] generators1 = { new Vector2D(-0.5f, 0f), new Vector2D(3f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators1);
			
            Board defaultBoard2 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            // Three boards, the smallest count passed to addBoardsInCircle anywhere in this file.
            LevelBoardsBuilder.addBoardsInCircle(boards, 3, defaultBoard2, 3f, 0.5235988f);

            Vector2D[] generators2 = { new Vector2D(4.5f, 0f), new Vector2D(2f, 0f)};
            LevelBoardsBuilder.addBoards(boards, generators2);
			            
            Board defaultBoard3 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 30, defaultBoard3, 3f, 4.886922f);

            Board defaultBoard4 = LevelBoardsBuilder.makeBoard(1f, 0.4f, 1f, 0.35f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, defaultBoard4, 2f, -6.2831855f);

            Vector2D[] generators3 = { new Vector2D(-1f, -3f), new Vector2D(2f, -4f), new Vector2D(2f, 2f) };
            LevelBoardsBuilder.addBoards(boards, generators3);

            // Count 2 and 0.8 as in createLevel1 and createLevel5, but with 0.12566371 as the last
            // argument instead of 0.16534698.
            LevelBoardsBuilder.roundBoards(boards, 2, 0.8f, 0.12566371f);

            Board defaultBoard5 = LevelBoardsBuilder.makeBoard(4.1f, 2.7f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 13, defaultBoard5, 0.5f, -6.2831855f);

            Vector2D[] generators4 = { new Vector2D(1.3f, 0.5f), new Vector2D(3f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators4);

            Vector2D[] generators5 = { new Vector2D(0f, 0f), new Vector2D(5f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators5);

            // This pair of circle calls, with counts 5 and 12, repeats with identical arguments
            // after generators6. The surrounding arrays generators6 and generators7 differ only in
            // their first vector: (-7, -2) versus (-5.9, -1.5).
            Board defaultBoard6 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 5, defaultBoard6, 1f, 1.7453293f);

            Board defaultBoard7 = LevelBoardsBuilder.makeBoard(0.2f, 2f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, defaultBoard7, 0.5f, -6.2831855f);

            Vector2D[] generators6 = { new Vector2D(-7f, -2f), new Vector2D(4.5f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators6);

            Board defaultBoard8 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 5, defaultBoard8, 1f, 1.7453293f);

            Board defaultBoard9 = LevelBoardsBuilder.makeBoard(0.2f, 2f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, defaultBoard9, 0.5f, -6.2831855f);

            Vector2D[] generators7 = { new Vector2D(-5.9f, -1.5f), new Vector2D(4.5f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators7);

            // The final array opens with (5, -2) and then follows the (3, 0), (10, 0) ending also
            // used by createLevel5 and createLevel7.
            Vector2D[] generators8 = { new Vector2D(5f, -2f), new Vector2D(3f, 0f), new Vector2D(10f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators8);

            return new Level(boards, limits);
        }

        private static Level createLevel7()
        {

            // The widest gap between first and last limit in the file: from 15 down to 7.9.
            float[] limits = new float[] { 15f, 11f, 7.9f };

            LevelBoards boards = new LevelBoards();

            // Three (5, 0) runs separated by two identical (0.2, 0.2), (0.2, -0.2) pairs.
            // generators3 repeats this sequence exactly, except that it opens with (1, 0).
            Vector2D[] generators1 = { new Vector2D(-0.5f, 0f), new Vector2D(5f, 0f), new Vector2D(0.2f, 0.2f), new Vector2D(0.2f, -0.2f),       new Vector2D(5f, 0f), new Vector2D(0.2f, 0.2f), new Vector2D(0.2f, -0.2f), new Vector2D(5f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators1);

            Board defaultBoard1 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 6, defaultBoard1, 1f, 1.5707964f);

            // generators2 and generators4 are identical, as are the circle calls before them. The
            // calls from generators1 through generators2 recur as generators3 through generators4,
            // with only the opening vector changed.
            Vector2D[] generators2 = { new Vector2D(-10.1f, 0.2f), new Vector2D(9.2f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators2);

            Vector2D[] generators3 = { new Vector2D(1f, 0f), new Vector2D(5f, 0f), new Vector2D(0.2f, 0.2f), new Vector2D(0.2f, -0.2f),  new Vector2D(5f, 0f),  new Vector2D(0.2f, 0.2f), new Vector2D(0.2f, -0.2f),  new Vector2D(5f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators3);

            defaultBoard1 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 6, defaultBoard1, 1f, 1.5707964f);

            Vector2D[] generators4 = { new Vector2D(-10.1f, 0.2f), new Vector2D(9.2f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators4);

            // The two makeBoard calls use (-26.2, -1.25) and (16.9, 1.25), with second values of
            // equal size and opposite sign. Every other argument of the two circle calls is the
            // same.
            Board defaultBoard2 = LevelBoardsBuilder.makeBoard(-26.2f, -1.25f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, defaultBoard2, 0.1f, -6.2831855f);

            Board defaultBoard3 = LevelBoardsBuilder.makeBoard(16.9f, 1.25f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, defaultBoard3, 0.1f, -6.2831855f);

            Vector2D[] generators5 = { new Vector2D(10.3f, 0f), new Vector2D(3f, 0f), new Vector2D(10f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators5);

            return new Level(boards, limits);
        }

        private static Level createLevel8()
        {

            float[] limits = new float[] { 15f, 12.3f, 8f };

            LevelBoards boards = new LevelBoards();

            Vector2D[] generators1 = { new Vector2D(-0.5f, 0f), new Vector2D(1f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators1);

            Board defaultBoard1 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 8, defaultBoard1, 1f, 3.1415927f);

            // -1 as third makeBoard argument, the only negative third argument in the file. It
            // follows a call with +1 in that position and the same first two values.
            Board defaultBoard2 = LevelBoardsBuilder.makeBoard(0f, 0f, -1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, defaultBoard2, 2f, 3.1415927f);

            Vector2D[] generators2 = {  new Vector2D(0f, 0f), new Vector2D(1.2f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators2);

            // generators3 through generators8 are six two-vector arrays whose second vector is
            // always (1, 0). Their first x values run 1, 1, 1.2, 1.2, 1.4, 1.4, after the (0, 0),
            // (1.2, 0) opener.
            Vector2D[] generators3 = {  new Vector2D(1f, 0f), new Vector2D(1f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators3);

            Vector2D[] generators4 = { new Vector2D(1f, 0f), new Vector2D(1f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators4);

            Vector2D[] generators5 = { new Vector2D(1.2f, 0f), new Vector2D(1f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators5);

            Vector2D[] generators6 = { new Vector2D(1.2f, 0f), new Vector2D(1f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators6);

            Vector2D[] generators7 = { new Vector2D(1.4f, 0f), new Vector2D(1f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators7);

            Vector2D[] generators8 = { new Vector2D(1.4f, 0f), new Vector2D(1f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators8);

            Board defaultBoard3 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 8, defaultBoard3, 1f, 1.9198623f);

            // generators9 and generators11 both end with the short vector (0.05, 0), which also
            // closes generators2 in createLevel1.
            Vector2D[] generators9 = { new Vector2D(-5.9f, -1.25f), new Vector2D(0.05f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators9);

            Board defaultBoard4 = LevelBoardsBuilder.makeBoard(0f, 0f, 0f, -1f);
            // defaultBoard4 and defaultBoard6 both come from makeBoard(0, 0, 0, -1) with last
            // argument 1.5707964f. Their circle calls differ in count (15 against 5) and in the
            // float before it (1.8 against 2.5).
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, defaultBoard4, 1.8f, 1.5707964f);

            Vector2D[] generators10 = { new Vector2D(0f, 0f), new Vector2D(0.8f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators10);

            Board defaultBoard5 = LevelBoardsBuilder.makeBoard(0f, 0f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, defaultBoard5, 1.3f, 2.0943952f);

            Vector2D[] generators11 = { new Vector2D(-6.05f, 0f), new Vector2D(0.05f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators11);

            Board defaultBoard6 = LevelBoardsBuilder.makeBoard(0f, 0f, 0f, -1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 5, defaultBoard6, 2.5f, 1.5707964f);

            // makeBoard at (5.22, 8.3); the next array opens with (-5.27, -8.3), whose second
            // value is the negation of 8.3. A 10-board circle with 0.2f and the same last argument
            // also appears in createLevel2.
            Board defaultBoard7 = LevelBoardsBuilder.makeBoard(5.22f, 8.3f, 1f, 0f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, defaultBoard7, 0.2f, -6.2831855f);

            // Closes the method with the (10, 0) ending shared by every builder, after a (7, 0)
            // vector that no other final array uses.
            Vector2D[] generators12 = { new Vector2D(-5.27f, -8.3f), new Vector2D(7f, 0f), new Vector2D(10f, 0f) };
            LevelBoardsBuilder.addBoards(boards, generators12);

            return new Level(boards, limits);
        }
    }
}
