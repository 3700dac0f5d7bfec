/*
 * Builds an array of eight Level objects. Each Level is made from its own new LevelBoards
 * collection and a three-value score array. createLevels calls the private builders in a fixed
 * order, so array index i holds the result of createLevel(i+1). Each builder fills its collection
 * by running a fixed sequence of LevelBoardsBuilder calls in source order: addBoards,
 * addBoardsInCircle and, in three levels, roundBoards. Only then does it pass the finished
 * collection to the Level constructor. The class has no fields, and every call allocates new
 * objects, so nothing is shared between levels or between calls to createLevels.
 */
using BikeraceWP.bikerace;
using BikeraceWP.common;

namespace BikeraceWP.levels {
    /// <summary>
    /// The class holds only static methods and literal geometry, with no fields or instance
    /// members. Changing a level means editing the number literals in its builder.
    /// </summary>
    class LevelFactoryWorld8 {
        /// <summary>
        /// Allocates a new eight-element array on every call. Entry order follows the calls below,
        /// so moving a call moves that level to another index.
        /// </summary>
        public static Level[] createLevels() {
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
        /// Builds level 1 with twelve addBoardsInCircle calls, the same count as level 4. Its score
        /// array is 32, 24 and 22.1. As in every level here, the three score values are strictly
        /// decreasing.
        /// </summary>
        private static Level createLevel1() {
            //amazing world8
            float[] scoreCriteria = new float[] { 32F, 24F, 22.1F };

            // Each builder creates its own LevelBoards. Every LevelBoardsBuilder call in the
            // method mutates only this object before it is handed to Level.
            LevelBoards boards = new LevelBoards();
            // addBoards receives arrays of two or three Vector2D values in this file, and four in
            // levels 3 and 4.
            Vector2D[] lb1 = new Vector2D[] { new Vector2D(5, 0), new Vector2D(2, 0) };
            LevelBoardsBuilder.addBoards(boards, lb1);

            // makeBoard takes four floats. Its result is used only as the template argument of the
            // next addBoardsInCircle call, and myBoard is reassigned before each later circle
            // call.
            Board myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            // The circle call takes a count, the template, a float and an angle built from PI.
            // Here that angle is PI/2, which is 90 degrees in radians. The cast applies to
            // System.Math.PI before the division, so the arithmetic is done in float.
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, myBoard, 1, (float)System.Math.PI / 2);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, 1);
            // This call has both a negative third argument (-0.05) and a negative angle (-PI). The
            // identical pair repeats after the next call.
            LevelBoardsBuilder.addBoardsInCircle(boards, 8, myBoard, -0.05f, -(float)System.Math.PI);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 1.5F, (float)System.Math.PI);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, 1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 8, myBoard, -0.05f, -(float)System.Math.PI);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            // PI * 19 / 18 gives 190 degrees. Because the float multiply happens before the
            // divide, the value is about 3.316 radians.
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 2, (float)System.Math.PI * 19 / 18);

            // This is one of only four makeBoard calls in the file whose first two arguments are
            // nonzero. The others are at level 3 (-2.4, 0), level 7 (0.6, 3.5) and level 8 (4.2,
            // 2.4). Each of the four is followed by a circle call whose angle is -2 * PI.
            myBoard = LevelBoardsBuilder.makeBoard(-1, 2, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 0.5f, -(float)System.Math.PI * 2);

            Vector2D[] lb2 = new Vector2D[] { new Vector2D(1F, -2), new Vector2D(4, 0) };
            LevelBoardsBuilder.addBoards(boards, lb2);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            // The angle PI / 9 * 5 is 100 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, myBoard, 2, (float)System.Math.PI / 9 * 5);

            Vector2D[] lb3 = new Vector2D[] { new Vector2D(0, 0.9F), new Vector2D(-0.1F, 1) };
            LevelBoardsBuilder.addBoards(boards, lb3);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -0.2f, 1);
            // The last two makeBoard arguments (-0.2, 1) are not an axis pair, unlike most
            // templates in this level. The angle PI * 49 / 36 is 245 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 1, (float)System.Math.PI * 49 / 36);

            Vector2D[] lb4 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(0.9F, -0.4F) };
            LevelBoardsBuilder.addBoards(boards, lb4);

            // The vectors (1.5, -1.2), (1, -0.8) and (0.5, -0.4) all have the 5:-4 ratio of the
            // makeBoard(0, 0, 5, -4) templates used further down. Changing one of them alone
            // breaks that shared ratio.
            Vector2D[] lb5 = new Vector2D[] { new Vector2D(3, -1.8F), new Vector2D(1.5F, -1.2F) };
            LevelBoardsBuilder.addBoards(boards, lb5);

            // lb6 and lb7 hold identical values. They are separate arrays and are passed to
            // addBoards one after the other, so the same pair is added twice.
            Vector2D[] lb6 = new Vector2D[] { new Vector2D(1, -0.8F), new Vector2D(1, -0.8F) };
            LevelBoardsBuilder.addBoards(boards, lb6);

            Vector2D[] lb7 = new Vector2D[] { new Vector2D(1, -0.8F), new Vector2D(1, -0.8F) };
            LevelBoardsBuilder.addBoards(boards, lb7);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 5, -4);
            // The angle PI / 9 * 11 is 220 degrees. This call and the one after it use the same
            // (5, -4) template arguments as the vectors above.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, myBoard, 2, (float)System.Math.PI / 9 * 11);

            Vector2D[] lb8 = new Vector2D[] { new Vector2D(-7, 0.7F), new Vector2D(0, -1), new Vector2D(3, -2.4F) };
            LevelBoardsBuilder.addBoards(boards, lb8);

            Vector2D[] lb9 = new Vector2D[] { new Vector2D(1, -0.8F), new Vector2D(0.5F, -0.4F) };
            LevelBoardsBuilder.addBoards(boards, lb9);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 5, -4);
            // The angle is a float literal, not a PI expression. Numerically it equals 7 * PI / 6
            // (210 degrees) to float precision. The count of 30 ties for the largest in the file.
            LevelBoardsBuilder.addBoardsInCircle(boards, 30, myBoard, 3.2F, 3.6651917f);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -1, 0);
            // The angle PI * 13 / 36 is 65 degrees, and the count is only 4.
            LevelBoardsBuilder.addBoardsInCircle(boards, 4, myBoard, 1.3F, (float)System.Math.PI * 13 / 36);

            Vector2D[] lb10 = new Vector2D[] { new Vector2D(-3, -4.5F), new Vector2D(0, -0.1F) };
            LevelBoardsBuilder.addBoards(boards, lb10);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            // The literal 2.6179938f numerically equals 5 * PI / 6, which is 150 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 3.5F, 2.6179938f);

            // This final three-vector array ends in (10, 0). Levels 1, 2, 3, 5 and 7 all end with
            // such an array.
            Vector2D[] lb11 = new Vector2D[] { new Vector2D(11, 5.7F), new Vector2D(3, 0), new Vector2D(10, 0) };
            LevelBoardsBuilder.addBoards(boards, lb11);

            // The collection is complete when it reaches the constructor. No builder call touches
            // it after this line.
            return new Level(boards, scoreCriteria);
        }


        /// <summary>
        /// Builds level 2 with score values 20, 15 and 13.8. It is mostly straight arrays, and
        /// every circle template it uses is makeBoard(0, 0, 1, 0) or makeBoard(0, 0, -1, 0).
        /// </summary>
        private static Level createLevel2() {
            //amazing world8
            float[] scoreCriteria = new float[] { 20F, 15F, 13.8F };

            LevelBoards boards = new LevelBoards();
            // The arrays lb2, lb3 and lb4 repeat a (2 or 2.2, -0.5) first vector. Only their
            // second vectors differ: (1, 0), (1, 0) and (3.2, 0).
            Vector2D[] lb1 = new Vector2D[] { new Vector2D(10, 0), new Vector2D(3, 0) };
            LevelBoardsBuilder.addBoards(boards, lb1);

            Vector2D[] lb2 = new Vector2D[] { new Vector2D(2, -0.5F), new Vector2D(1, 0) };
            LevelBoardsBuilder.addBoards(boards, lb2);

            Vector2D[] lb3 = new Vector2D[] { new Vector2D(2.2F, -0.5F), new Vector2D(1, 0) };
            LevelBoardsBuilder.addBoards(boards, lb3);

            Vector2D[] lb4 = new Vector2D[] { new Vector2D(2.2F, -0.5F), new Vector2D(3.2F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb4);

            Board myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            // This call and the one after lb7 are mirror images of each other. Both use count 15,
            // 1.5 and PI, with template last arguments (1, 0) and (-1, 0) respectively.
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, myBoard, 1.5F, (float)System.Math.PI);

            Vector2D[] lb5 = new Vector2D[] { new Vector2D(-10, -3), new Vector2D(1.2F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb5);

            Vector2D[] lb6 = new Vector2D[] { new Vector2D(-4.2F, -0.5F), new Vector2D(1, 0) };
            LevelBoardsBuilder.addBoards(boards, lb6);

            Vector2D[] lb7 = new Vector2D[] { new Vector2D(-4, 0), new Vector2D(-0.5F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb7);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, myBoard, 1.5F, (float)System.Math.PI);

            Vector2D[] lb8 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(2, 0) };
            LevelBoardsBuilder.addBoards(boards, lb8);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            // Three short circle calls with angle PI/4 (45 degrees) follow. Their counts are 4, 3
            // and 3, and each is separated by a two-vector array.
            LevelBoardsBuilder.addBoardsInCircle(boards, 4, myBoard, 1F, (float)System.Math.PI / 4);

            Vector2D[] lb9 = new Vector2D[] { new Vector2D(5.7F, 0), new Vector2D(2, 0) };
            LevelBoardsBuilder.addBoards(boards, lb9);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 3, myBoard, 1F, (float)System.Math.PI / 4);

            Vector2D[] lb10 = new Vector2D[] { new Vector2D(4.8F, 0), new Vector2D(2, 0) };
            LevelBoardsBuilder.addBoards(boards, lb10);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 3, myBoard, 1F, (float)System.Math.PI / 4);

            // The final array repeats (10, 0) twice after (3, 0).
            Vector2D[] lb11 = new Vector2D[] { new Vector2D(3, 0), new Vector2D(10, 0), new Vector2D(10, 0) };
            LevelBoardsBuilder.addBoards(boards, lb11);

            return new Level(boards, scoreCriteria);
        }


        /// <summary>
        /// Builds level 3, the shortest script in the file, with score values 17, 11 and 5.5.
        /// </summary>
        private static Level createLevel3() {
            //amazing world8
            float[] scoreCriteria = new float[] { 17F, 11F, 5.5F };

            LevelBoards boards = new LevelBoards();
            Vector2D[] lb1 = new Vector2D[] { new Vector2D(2, 0), new Vector2D(3, 0) };
            LevelBoardsBuilder.addBoards(boards, lb1);

            Board myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 6, myBoard, 1F, (float)System.Math.PI / 2);

            Vector2D[] lb2 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(1.5F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb2);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            // The angle PI * 20 / 18 is 200 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 2.5F, (float)System.Math.PI * 20 / 18);

            // The nonzero first argument (-2.4) is paired with a -2 * PI angle, matching the
            // pattern described at level 1.
            myBoard = LevelBoardsBuilder.makeBoard(-2.4F, 0, 0, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 1F, -(float)System.Math.PI * 2);

            Vector2D[] lb3 = new Vector2D[] { new Vector2D(-1.6F, 0), new Vector2D(0.6F, -0.6F), new Vector2D(2, 0), new Vector2D(0.6F, 0.6F) };
            LevelBoardsBuilder.addBoards(boards, lb3);
            // roundBoards runs directly after a four-vector addBoards, and its integer argument is
            // 3. The two other roundBoards calls follow the same rule of one less than the vector
            // count: level 4 passes 2 after three vectors, and level 7 passes 2 after three
            // vectors. PI * 2 / 42 is about 0.1496 radians, roughly 8.57 degrees.
            LevelBoardsBuilder.roundBoards(boards, 3, 0.5f, (float)System.Math.PI * 2 / 42);

            Vector2D[] lb4 = new Vector2D[] { new Vector2D(2, 0.5F), new Vector2D(3, 0), new Vector2D(10, 0) };
            LevelBoardsBuilder.addBoards(boards, lb4);

            return new Level(boards, scoreCriteria);
        }


        /// <summary>
        /// Builds level 4 with score values 25, 18 and 16.6. It makes twelve addBoardsInCircle
        /// calls, tying level 1.
        /// </summary>
        private static Level createLevel4() {
            //amazing world8
            float[] scoreCriteria = new float[] { 25F, 18F, 16.6F };

            LevelBoards boards = new LevelBoards();
            Vector2D[] lb1 = new Vector2D[] { new Vector2D(5, 0), new Vector2D(0.2F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb1);

            Board myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, myBoard, 2F, (float)System.Math.PI / 2);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, 1);
            // The angle PI / 6 * 5 is 150 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, myBoard, 3F, (float)System.Math.PI / 6 * 5);

            Vector2D[] lb2 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(-0.75F, -1), new Vector2D(-0.84F, -1.4F) };
            LevelBoardsBuilder.addBoards(boards, lb2);

            // Template last arguments such as (-1, -2) are not unit-length. Other non-unit pairs
            // in the file include (5, -4), (3, -3) and (2, 3).
            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -1, -2);
            // The angle PI * 41 / 36 is 205 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, myBoard, 0.8F, (float)System.Math.PI * 41 / 36);

            // This four-vector array is not followed by roundBoards, unlike the four-vector array
            // in level 3.
            Vector2D[] lb3 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(0.24F, 0.8F), new Vector2D(0.135F, 0.48F), new Vector2D(0.385F, 1.12F) };
            LevelBoardsBuilder.addBoards(boards, lb3);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0.4F, 1);
            // This is the only call outside level 1 where both the third argument (-1.6) and the
            // angle (-PI/3, or -60 degrees) are negative.
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, myBoard, -1.6F, -(float)System.Math.PI / 3);

            Vector2D[] lb4 = new Vector2D[] { new Vector2D(1.3F, -4.25F), new Vector2D(0, 1), new Vector2D(0.6F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb4);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0.1F, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, myBoard, 0.9F, (float)System.Math.PI / 2);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, 1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, myBoard, 2.7F, (float)System.Math.PI / 3);

            Vector2D[] lb5 = new Vector2D[] { new Vector2D(-0.2F, -1.4F), new Vector2D(0, -0.8F)};
            LevelBoardsBuilder.addBoards(boards, lb5);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, myBoard, 2F, (float)System.Math.PI);

            Vector2D[] lb6 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(3, 0) };
            LevelBoardsBuilder.addBoards(boards, lb6);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, myBoard, 1F, (float)System.Math.PI / 9 * 4);

            Vector2D[] lb7 = new Vector2D[] { new Vector2D(1, 2.5F), new Vector2D(3, 0) };
            LevelBoardsBuilder.addBoards(boards, lb7);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, myBoard, 1F, (float)System.Math.PI / 3 * 2);

            Vector2D[] lb8 = new Vector2D[] { new Vector2D(-1.5F, 2.2F), new Vector2D(-0.1F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb8);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -1, 0);
            // The angle PI / 3 * 4 is 240 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 1F, (float)System.Math.PI / 3 * 4);

            Vector2D[] lb9 = new Vector2D[] { new Vector2D(1, 0.7F), new Vector2D(0.5F, 0.5F) };
            LevelBoardsBuilder.addBoards(boards, lb9);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 1);
            // The literal 3.8397245f numerically equals 11 * PI / 9, or 220 degrees. That is the
            // same angle level 1 builds as PI / 9 * 11.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, myBoard, 2.2F, 3.8397245f);

            Vector2D[] lb10 = new Vector2D[] { new Vector2D(-0.8F, -2.5F), new Vector2D(0, -0.1F) };
            LevelBoardsBuilder.addBoards(boards, lb10);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, myBoard, 1.5F, (float)System.Math.PI / 2);

            Vector2D[] lb11 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(1.4F, 0), new Vector2D(0.2F, 0.2F) };
            LevelBoardsBuilder.addBoards(boards, lb11);
            // Here roundBoards uses 2 after the three vectors of lb11, with 0.2f and the same 2 *
            // PI / 42 step as level 3.
            LevelBoardsBuilder.roundBoards(boards, 2, 0.2f, (float)System.Math.PI * 2 / 42);

            // This final array ends in (4, 0), not the (10, 0) used by several other levels.
            Vector2D[] lb12 = new Vector2D[] { new Vector2D(3, 0), new Vector2D(3, 0), new Vector2D(4, 0) };
            LevelBoardsBuilder.addBoards(boards, lb12);

            return new Level(boards, scoreCriteria);
        }


        /// <summary>
        /// Builds level 5 with score values 24, 16.5 and 11.2. It holds the longest run of plain
        /// two-vector arrays in the file.
        /// </summary>
        private static Level createLevel5() {
            //amazing world8
            float[] scoreCriteria = new float[] { 24F, 16.5F, 11.2F };

            LevelBoards boards = new LevelBoards();
            Vector2D[] lb1 = new Vector2D[] { new Vector2D(3, 0), new Vector2D(4, 0) };
            LevelBoardsBuilder.addBoards(boards, lb1);

            Board myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, myBoard, 1f, (float)System.Math.PI / 2);

            Vector2D[] lb2 = new Vector2D[] { new Vector2D(0.2F, 1), new Vector2D(0, 0.1f) };
            LevelBoardsBuilder.addBoards(boards, lb2);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, 1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, myBoard, 1.5f, (float)System.Math.PI / 4 * 3);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -1, -1);
            // The angle PI * 31 / 36 is 155 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, myBoard, 1.1f, (float)System.Math.PI * 31 / 36);

            // The last vector (0.05, -0.1) is repeated as the last two makeBoard arguments on the
            // next call.
            Vector2D[] lb3 = new Vector2D[] { new Vector2D(2, -4.4F), new Vector2D(0.05F, -0.1f) };
            LevelBoardsBuilder.addBoards(boards, lb3);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0.05F, -0.1f);
            LevelBoardsBuilder.addBoardsInCircle(boards, 8, myBoard, 1.2f, (float)System.Math.PI / 4 * 3);

            // (1.5, 2.25) and the next template's (2, 3) share a 2:3 ratio.
            Vector2D[] lb4 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(1.5F, 2.25f) };
            LevelBoardsBuilder.addBoards(boards, lb4);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 2, 3);
            LevelBoardsBuilder.addBoardsInCircle(boards, 8, myBoard, 1.5f, (float)System.Math.PI / 6 * 5);

            Vector2D[] lb5 = new Vector2D[] { new Vector2D(-4, -4), new Vector2D(0.5F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb5);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 5, myBoard, 2F, (float)System.Math.PI / 2);

            Vector2D[] lb6 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(3, 0) };
            LevelBoardsBuilder.addBoards(boards, lb6);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 5, myBoard, 2F, (float)System.Math.PI / 2);

            Vector2D[] lb7 = new Vector2D[] { new Vector2D(1.5F, 3), new Vector2D(2, 0) };
            LevelBoardsBuilder.addBoards(boards, lb7);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 8, myBoard, 1F, (float)System.Math.PI / 6 * 5);

            Vector2D[] lb8 = new Vector2D[] { new Vector2D(-4, 0), new Vector2D(2, 0) };
            LevelBoardsBuilder.addBoards(boards, lb8);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 3, myBoard, 0.5f, (float)System.Math.PI / 3);

            Vector2D[] lb9 = new Vector2D[] { new Vector2D(-11.5F, -3.5F), new Vector2D(0, -0.5F) };
            LevelBoardsBuilder.addBoards(boards, lb9);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 8, myBoard, 4F, (float)System.Math.PI / 2);

            Vector2D[] lb10 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(2, 0) };
            LevelBoardsBuilder.addBoards(boards, lb10);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 3, myBoard, 2F, (float)System.Math.PI / 3);

            // Six arrays follow, and each has (0, 1.5) as its second vector. They form three
            // pairs: a first array starting at an offset, then one starting at (0, y), where y is
            // 1.6, then 1.7, then 2.2.
            Vector2D[] lb11 = new Vector2D[] { new Vector2D(4, 0.5F), new Vector2D(0, 1.5F) };
            LevelBoardsBuilder.addBoards(boards, lb11);

            Vector2D[] lb12 = new Vector2D[] { new Vector2D(0, 1.6F), new Vector2D(0, 1.5F) };
            LevelBoardsBuilder.addBoards(boards, lb12);

            Vector2D[] lb13 = new Vector2D[] { new Vector2D(1.8F, -4.2F), new Vector2D(0, 1.5F) };
            LevelBoardsBuilder.addBoards(boards, lb13);

            Vector2D[] lb14 = new Vector2D[] { new Vector2D(0, 1.7F), new Vector2D(0, 1.5F) };
            LevelBoardsBuilder.addBoards(boards, lb14);

            Vector2D[] lb15 = new Vector2D[] { new Vector2D(1.8F, -5.2F), new Vector2D(0, 1.5F) };
            LevelBoardsBuilder.addBoards(boards, lb15);

            Vector2D[] lb16 = new Vector2D[] { new Vector2D(0, 2.2F), new Vector2D(0, 1.5F) };
            LevelBoardsBuilder.addBoards(boards, lb16);

            // The final array is (3.5, -6), (7, 0), (10, 0).
            Vector2D[] lb17 = new Vector2D[] { new Vector2D(3.5F, -6), new Vector2D(7, 0), new Vector2D(10, 0) };
            LevelBoardsBuilder.addBoards(boards, lb17);

            return new Level(boards, scoreCriteria);
        }


        /// <summary>
        /// Builds level 6 with score values 31, 26 and 22.2.
        /// </summary>
        private static Level createLevel6() {
            //amazing world8
            float[] scoreCriteria = new float[] { 31F, 26F, 22.2F };

            LevelBoards boards = new LevelBoards();
            Vector2D[] lb1 = new Vector2D[] { new Vector2D(2, 0), new Vector2D(3, 0) };
            LevelBoardsBuilder.addBoards(boards, lb1);

            Board myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 6, myBoard, 1F, (float)System.Math.PI / 2);

            Vector2D[] lb2 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(0.5F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb2);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 1.6f, (float)System.Math.PI);

            // Three times in this level, an array's last vector reappears as the last two
            // arguments of the following makeBoard: (3, -3), (-0.1, 0) and (-0.1, -0.2).
            Vector2D[] lb3 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(3, -3) };
            LevelBoardsBuilder.addBoards(boards, lb3);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 3, -3);
            // The angle PI / 3 * 2 is 120 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, myBoard, 3f, (float)System.Math.PI / 3 * 2);

            Vector2D[] lb4 = new Vector2D[] { new Vector2D(5.4F, 5.4F), new Vector2D(-0.1F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb4);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -0.1F, 0);
            // Three circle calls run back to back with no addBoards between them. Their templates
            // are (-0.1, 0), (1, 0) and (-1, 0).
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 0.7f, (float)System.Math.PI);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 1.5f, (float)System.Math.PI);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 2F, (float)System.Math.PI / 3);

            Vector2D[] lb5 = new Vector2D[] { new Vector2D(-2.3F, -4), new Vector2D(-0.1F, -0.2f) };
            LevelBoardsBuilder.addBoards(boards, lb5);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -0.1F, -0.2f);
            // The angle PI * 23 / 18 is 230 degrees, with the maximum count of 30.
            LevelBoardsBuilder.addBoardsInCircle(boards, 30, myBoard, 1.5f, (float)System.Math.PI * 23 / 18);

            // (-1.1, -1.1) and the next template's (-0.1, -0.1) have the same 1:1 ratio but
            // different magnitudes.
            Vector2D[] lb6 = new Vector2D[] { new Vector2D(-3.1F, 5.4F), new Vector2D(-1.1F, -1.1F) };
            LevelBoardsBuilder.addBoards(boards, lb6);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -0.1f, -0.1f);
            // The angle PI / 9 * 10 is 200 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, myBoard, 1f, (float)System.Math.PI / 9 * 10);

            Vector2D[] lb7 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(0.4F, 0.6F) };
            LevelBoardsBuilder.addBoards(boards, lb7);

            Vector2D[] lb8 = new Vector2D[] { new Vector2D(7.7F, -1f), new Vector2D(1, 0) };
            LevelBoardsBuilder.addBoards(boards, lb8);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, myBoard, 0.8f, (float)System.Math.PI);

            Vector2D[] lb9 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(-0.5F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb9);

            Vector2D[] lb10 = new Vector2D[] { new Vector2D(-0.7F, 0), new Vector2D(-0.2F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb10);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 25, myBoard, 1.5F, (float)System.Math.PI);

            Vector2D[] lb11 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(3, 0) };
            LevelBoardsBuilder.addBoards(boards, lb11);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 3, myBoard, 0.5f, (float)System.Math.PI / 3);

            // This level ends with a two-vector array, (4, 0) then (10, 0).
            Vector2D[] lb12 = new Vector2D[] { new Vector2D(4, 0), new Vector2D(10, 0) };
            LevelBoardsBuilder.addBoards(boards, lb12);

            return new Level(boards, scoreCriteria);
        }


        /// <summary>
        /// Builds level 7 with score values 35, 15 and 7.2, the widest spread in the file.
        /// </summary>
        private static Level createLevel7() {
            //amazing world8
            float[] scoreCriteria = new float[] { 35F, 15F, 7.2F };

            LevelBoards boards = new LevelBoards();
            Vector2D[] lb1 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(1, 0) };
            LevelBoardsBuilder.addBoards(boards, lb1);

            Board myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 1.5F, (float)System.Math.PI / 2);

            Vector2D[] lb2 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(0.2F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb2);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            // The angle PI / 18 * 11 is 110 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, myBoard, 2F, (float)System.Math.PI / 18 * 11);

            Vector2D[] lb3 = new Vector2D[] { new Vector2D(-8, 0), new Vector2D(4, -4), new Vector2D(2, 0) };
            LevelBoardsBuilder.addBoards(boards, lb3);
            // roundBoards passes 2 after three vectors, with 1f and a step of PI * 2 / 60, which
            // is 6 degrees.
            LevelBoardsBuilder.roundBoards(boards, 2, 1f, (float)System.Math.PI * 2 / 60);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 8, myBoard, 3.5f, (float)System.Math.PI / 2);

            // Nonzero first arguments (0.6, 3.5) again precede a -2 * PI circle call.
            myBoard = LevelBoardsBuilder.makeBoard(0.6f, 3.5f, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 12, myBoard, 0.5f, -(float)System.Math.PI * 2);

            Vector2D[] lb4 = new Vector2D[] { new Vector2D(1, 0), new Vector2D(4, 0), new Vector2D(10, 0) };
            LevelBoardsBuilder.addBoards(boards, lb4);

            return new Level(boards, scoreCriteria);
        }


        /// <summary>
        /// Builds level 8 with score values 32, 24.2 and 22.2.
        /// </summary>
        private static Level createLevel8() {
            //amazing world8
            float[] scoreCriteria = new float[] { 32F, 24.2F, 22.2F };

            LevelBoards boards = new LevelBoards();
            Vector2D[] lb1 = new Vector2D[] { new Vector2D(2, 0), new Vector2D(3, 0) };
            LevelBoardsBuilder.addBoards(boards, lb1);

            Board myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 8, myBoard, 1f, (float)System.Math.PI / 9 * 4);

            // The last vector (5, -7) reappears in the next makeBoard. lb8 and its template do the
            // same with (3, -3).
            Vector2D[] lb2 = new Vector2D[] { new Vector2D(2, 0), new Vector2D(5, -7) };
            LevelBoardsBuilder.addBoards(boards, lb2);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 5, -7);
            LevelBoardsBuilder.addBoardsInCircle(boards, 15, myBoard, 1F, (float)System.Math.PI / 3 * 2);

            Vector2D[] lb3 = new Vector2D[] { new Vector2D(4, 2.1F), new Vector2D(0, 1.5F) };
            LevelBoardsBuilder.addBoards(boards, lb3);

            // Both vectors are vertical, (0, 1) then (0, 2).
            Vector2D[] lb4 = new Vector2D[] { new Vector2D(0, 1), new Vector2D(0, 2) };
            LevelBoardsBuilder.addBoards(boards, lb4);

            Vector2D[] lb5 = new Vector2D[] { new Vector2D(0, -6.5F), new Vector2D(1, 0) };
            LevelBoardsBuilder.addBoards(boards, lb5);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            // The count of 30 ties for the largest in the file, along with 4.5F and angle PI.
            LevelBoardsBuilder.addBoardsInCircle(boards, 30, myBoard, 4.5F, (float)System.Math.PI);

            Vector2D[] lb6 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(0.2F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb6);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 30, myBoard, 2F, (float)System.Math.PI / 2);

            Vector2D[] lb7 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(1.5F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb7);

            Vector2D[] lb8 = new Vector2D[] { new Vector2D(-3, 3), new Vector2D(3, -3) };
            LevelBoardsBuilder.addBoards(boards, lb8);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 3, -3);
            // The angle PI / 18 * 5 is 50 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 10, myBoard, 2F, (float)System.Math.PI / 18 * 5);

            Vector2D[] lb9 = new Vector2D[] { new Vector2D(0, 0), new Vector2D(0.5F, 0) };
            LevelBoardsBuilder.addBoards(boards, lb9);

            // lb10 and lb11 hold identical values, so the same pair is added twice in a row.
            Vector2D[] lb10 = new Vector2D[] { new Vector2D(0.7F, 0), new Vector2D(1, 0) };
            LevelBoardsBuilder.addBoards(boards, lb10);

            Vector2D[] lb11 = new Vector2D[] { new Vector2D(0.7F, 0), new Vector2D(1, 0) };
            LevelBoardsBuilder.addBoards(boards, lb11);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
            // The angle PI / 2 * 3 is 270 degrees.
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 1.5f, (float)System.Math.PI / 2 * 3);

            Vector2D[] lb12 = new Vector2D[] { new Vector2D(-2.2F, -1.7F), new Vector2D(0.15f, 0) };
            LevelBoardsBuilder.addBoards(boards, lb12);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, -1, -2);
            // The angle PI / 9 * 10 is 200 degrees, followed by a 150-degree call and then the -2
            // * PI call.
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 1.1f, (float)System.Math.PI / 9 * 10);

            myBoard = LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 2, (float)System.Math.PI / 6 * 5);

            // Nonzero first arguments (4.2, 2.4) precede a -2 * PI circle call, matching levels 1,
            // 3 and 7.
            myBoard = LevelBoardsBuilder.makeBoard(4.2f, 2.4f, 1, 0);
            LevelBoardsBuilder.addBoardsInCircle(boards, 20, myBoard, 0.5f, -(float)System.Math.PI * 2);

            // The final array ends in (3, 0) rather than (10, 0).
            Vector2D[] lb13 = new Vector2D[] { new Vector2D(0.9f, -0.1F), new Vector2D(6, 0), new Vector2D(3, 0) };
            LevelBoardsBuilder.addBoards(boards, lb13);

            return new Level(boards, scoreCriteria);
        }
    }
}
