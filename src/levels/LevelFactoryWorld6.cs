/*
 * Builds eight Level objects with every coordinate and setting written inline in code.
 * createLevels calls the eight private builders in a fixed order and returns them as one array.
 * Each builder makes its own LevelBoards and passes it through a chain of LevelBoardsBuilder
 * calls: addBoards with Vector2D arrays, makeBoard followed by addBoardsInCircle or
 * addBoardsInElipse, and roundBoards. It then hands that object and a three-value float array to
 * new Level. No fields exist, so nothing is shared between builders or kept between calls.
 */
namespace BikeraceWP.levels
{
  using System;
  using bikerace;
  using common;

  /// <summary>
  /// Has only static methods and no fields, so it is never instantiated and each call starts from
  /// nothing.
  /// </summary>
  class LevelFactoryWorld6
  {
    /// <summary>
    /// Each call runs all eight builders again and returns new Level objects, so two calls never
    /// share a Level. The order of the array literal sets each level's index, with createLevel1 at
    /// 0 and createLevel8 at 7, and moving an entry shifts every later index.
    /// </summary>
    public static Level[] createLevels()
    {
      return new Level[] 
      {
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
    /// Alternates explicit point lists with two generated arcs. Every builder call takes the same
    /// boards object, and only that object reaches new Level at the end.
    /// </summary>
    private static Level createLevel1()
    {
      // The three values fall strictly from first to last (23, 19, 15.2), as they do in all eight
      // builders here.
      float[] scores = new float[3] { 23.0f, 19.0f, 15.2f};
      LevelBoards boards = new LevelBoards();
      // -0f is negative zero; it compares equal to 0f and differs only where an operation looks at
      // the sign.
      Vector2D[] vector2DArray1 = new Vector2D[2] { new Vector2D(-0.5f, -0f), new Vector2D(1f, 0f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray1);
      // board1 is rebuilt further down before the second arc, so each addBoardsInCircle call here
      // gets its own Board.
      Board board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, -4f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 5f, 2.19911489f);
      // Arrays two to four share the tail (1, 3), (0.1, 0), (1, -3), whose y parts sum to 3 + 0 -
      // 3 = 0. Only their first entries differ: (1, -2), (2.5, 2) and (2.5, -2).
      Vector2D[] vector2DArray2 = new Vector2D[4] { new Vector2D(1f, -2f), new Vector2D(1f, 3f), new Vector2D(0.1f, 0f), new Vector2D(1f, -3f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray2);
      Vector2D[] vector2DArray3 = new Vector2D[4] { new Vector2D(2.5f, 2f), new Vector2D(1f, 3f), new Vector2D(0.1f, 0f), new Vector2D(1f, -3f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray3);
      Vector2D[] vector2DArray4 = new Vector2D[4] { new Vector2D(2.5f, -2f), new Vector2D(1f, 3f), new Vector2D(0.1f, 0f), new Vector2D(1f, -3f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray4);
      Vector2D[] boardDescription = new Vector2D[3] { new Vector2D(2f, 2f), new Vector2D(1.5f, -1.5f), new Vector2D(3f, 0f)};
      LevelBoardsBuilder.addBoards(boards, boardDescription);
      // roundBoards receives only the boards object, an int and two floats, so it works on
      // whatever the calls above have built by this point. Moving it past another addBoards call
      // changes its input.
      LevelBoardsBuilder.roundBoards(boards, 2, 0.9f, 0.17453294f);
      // The last two entries are equal; the array still holds three elements and addBoards
      // receives all three.
      Vector2D[] vector2DArray5 = new Vector2D[3] { new Vector2D(0f, 0f), new Vector2D(1f, 0f), new Vector2D(1f, 0f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray5);
      LevelBoardsBuilder.roundBoards(boards, 2, 0.4f, 0.20943952f);
      Vector2D[] vector2DArray6 = new Vector2D[2] { new Vector2D(2f, 3f), new Vector2D(0f, -4.7f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray6);
      Vector2D[] vector2DArray7 = new Vector2D[4] { new Vector2D(-2f, 1.7f), new Vector2D(0f, -2.7f), new Vector2D(4.5f, 0f), new Vector2D(1f, 1f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray7);
      LevelBoardsBuilder.roundBoards(boards, 2, 0.8f, 0.20943952f);
      Vector2D[] vector2DArray8 = new Vector2D[3] { new Vector2D(2f, -0.5f), new Vector2D(1.5f, 0f), new Vector2D(0.5f, 0.2f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray8);
      LevelBoardsBuilder.roundBoards(boards, 3, 0.5f, 0.17453294f);
      Vector2D[] vector2DArray9 = new Vector2D[2] { new Vector2D(1.5f, 0f), new Vector2D(0.6f, -0.2f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray9);
      // The new Board ends at (1, 0) instead of (1, -4), and the arc uses 2.5 and 4.712389 in
      // place of 5 and 2.19911489.
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, 0f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 2.5f, 4.712389f);
      // As in every builder here, the last addBoards array ends with (10, 0); this one repeats it.
      Vector2D[] vector2DArray10 = new Vector2D[3] { new Vector2D(-3f, -5f), new Vector2D(10f, 0f), new Vector2D(10f, 0f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray10);
      // Nothing touches boards after it goes to new Level together with scores.
      return new Level(boards, scores);
    }

    /// <summary>
    /// Combines two elliptical arcs, four circular arcs and two long step lists. The repetitions in
    /// those lists are written out entry by entry, so each copy must be edited on its own.
    /// </summary>
    private static Level createLevel2()
    {
      float[] scores = new float[3] { 29f, 20f, 17f };
      LevelBoards boards = new LevelBoards();
      Vector2D[] vector2DArray1 = new Vector2D[2] { new Vector2D(-0.5f, -0f), new Vector2D(2f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray1);
      Board board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 3f, 0f);
      // addBoardsInElipse takes one more float than addBoardsInCircle (1.2 here, 1.5 below). This
      // call also passes negative -4 and -1.4959966 where the next one passes positive values.
      LevelBoardsBuilder.addBoardsInElipse(boards, 25, board1, -4f, -1.4959966f, 1.2f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 0f, -1f);
      LevelBoardsBuilder.addBoardsInElipse(boards, 25, board1, 2f, 2.8274333f, 1.5f);
      // This is the only makeBoard here with nonzero first arguments; its end pair differs from
      // its start pair by (1, 2).
      board1 = LevelBoardsBuilder.makeBoard(1.2f, 2.8f, 2.2f, 4.8f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 15, board1, 2.5f, 0.47123894f);
      // The four arcs from here down all use a count of 15 and differ only in board direction and
      // the two floats.
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 0f, 1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 15, board1, 0.75f, 1.5707964f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, -1f, 0f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 15, board1, 2.5f, 1.5707964f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 0f, -1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 15, board1, 1f, 2.1991148f);
      // This array has 81 entries: (-0.5, -4) followed by four identical 20-entry groups. Each
      // group is (0.5, 0), then nine entries with positive y (x sum 1.4, y sum 1.3), then nine
      // with negative y (x sum 1.4, y sum -1.3), then (0.1, 0). So each group's y parts cancel and
      // its x parts total 0.5 + 1.4 + 1.4 + 0.1 = 3.4, or 13.6 over four groups.
      Vector2D[] vector2DArray2 = new Vector2D[] {
        new Vector2D(-0.5f, -4f),
        new Vector2D(0.5f, 0f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, 0f),
        new Vector2D(0.5f, 0f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, 0f),
        new Vector2D(0.5f, 0f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, 0f),
        new Vector2D(0.5f, 0f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.1f, 0.2f),
        new Vector2D(0.2f, 0.1f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, -0.2f), new Vector2D(0.2f, -0.1f),
        new Vector2D(0.1f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray2);
      // The array is declared with size 7 and holds seven entries. C# rejects an initializer whose
      // count differs from the stated size, so adding a point means changing the 7 as well.
      Vector2D[] boardDescription = new Vector2D[7] {
        new Vector2D(0f, 0f), new Vector2D(4f, 0f),
        new Vector2D(2f, 2f), new Vector2D(1f, 0f),
        new Vector2D(3f, -3f), new Vector2D(2f, 0f),
        new Vector2D(2f, 1.5f)};
      LevelBoardsBuilder.addBoards(boards, boardDescription);
      // This call passes 5, the largest literal int given to roundBoards in this class. The
      // 0.14959966 recurs in the roundBoards calls of createLevel3, createLevel5 and createLevel7.
      LevelBoardsBuilder.roundBoards(boards, 5, 1f, 0.14959966f);
      // This array has 33 entries. It starts with (-0, -1), then (0.5, 0.3) and (0.4, -0.3), whose
      // y parts cancel. Fourteen (0.3, 0.2)/(0.3, -0.2) pairs follow, which cancel pair by pair,
      // and then (3, 0) and (10, 0). That gives 3 + 28 + 2 = 33, which must match the declared
      // size.
      Vector2D[] vector2DArray5 = new Vector2D[33] {
        new Vector2D(-0f, -1f),
        new Vector2D(0.5f, 0.3f),
        new Vector2D(0.4f, -0.3f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(0.3f, 0.2f), new Vector2D(0.3f, -0.2f),
        new Vector2D(3f, 0f),
        new Vector2D(10f, 0f)};

      LevelBoardsBuilder.addBoards(boards, vector2DArray5);
      return new Level(boards, scores);
    }

    /// <summary>
    /// Alternates straight lists with three 25-count arcs. All four roundBoards calls share the
    /// arguments 2, 1.3 and 0.14959966.
    /// </summary>
    private static Level createLevel3()
    {
      float[] scores = new float[3] { 30f, 22f, 19f };
      LevelBoards boards = new LevelBoards();
      // This level starts from an entry of (15, -0) rather than the (-0.5, -0) used by most other
      // builders.
      Vector2D[] vector2DArray1 = new Vector2D[2] { new Vector2D(15f, -0f), new Vector2D(3f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray1);
      Board board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, 0f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 1f, 3.1415927f);
      Vector2D[] vector2DArray2 = new Vector2D[2] { new Vector2D(-8.5f, -2.6f), new Vector2D(9f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray2);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, 0f);
      // The span from this arc through the roundBoards call after the three-entry list repeats
      // below. The copy uses 1 instead of 2 in the arc call and (5, 0.5) becomes (3, 0.5).
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 2f, 2.3561945f);
      Vector2D[] vector2DArray3 = new Vector2D[3] { new Vector2D(-8f, -0.5f), new Vector2D(5f, 0.5f), new Vector2D(1f, 0.5f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray3);
      LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, 0.14959966f);
      Vector2D[] vector2DArray4 = new Vector2D[2] { new Vector2D(3f, 0.5f), new Vector2D(3f, 0f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray4);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, 0f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 1f, 2.3561945f);
      Vector2D[] vector2DArray5 = new Vector2D[3] { new Vector2D(-8f, -0.5f), new Vector2D(3f, 0.5f), new Vector2D(1f, 0.5f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray5);
      LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, 0.14959966f);
      // The three roundBoards calls from here on follow lists whose first entries vary widely:
      // (5.8, -1), (-32, 0) and, lastly, (27, -1).
      Vector2D[] vector2DArray6 = new Vector2D[3] { new Vector2D(5.8f, -1f), new Vector2D(7f, -7f), new Vector2D(2f, 0f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray6);
      LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, 0.14959966f);
      Vector2D[] vector2DArray7 = new Vector2D[3] { new Vector2D(-32f, 0f), new Vector2D(4f, 0f), new Vector2D(1f, 1f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray7);
      LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, 0.14959966f);
      Vector2D[] vector2DArray8 = new Vector2D[3] { new Vector2D(27f, -1f), new Vector2D(3f, 0f), new Vector2D(10f, 0f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray8);
      return new Level(boards, scores);
    }

    /// <summary>
    /// Built almost entirely from five 35-count arcs fed by three makeBoard results. Two of those
    /// Board objects are each passed to two arcs.
    /// </summary>
    private static Level createLevel4()
    {
      float[] scores = new float[3] { 25f, 18f, 15.5f };
      LevelBoards boards = new LevelBoards();
      Vector2D[] vector2DArray1 = new Vector2D[2] { new Vector2D(0f, 0f), new Vector2D(8f, -8f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray1);
      Board board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, -1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 35, board1, 8f, 2.3561945f);
      // board1 (9.2, 3 to 9.2, 4) and board2 (9, -3 to 9, -4) mirror each other in the sign of y,
      // and their x values differ by 0.2.
      board1 = LevelBoardsBuilder.makeBoard(9.2f, 3f, 9.2f, 4f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 35, board1, 5f, 3.1415927f);
      Board board2 = LevelBoardsBuilder.makeBoard(9f, -3f, 9f, -4f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 35, board2, 8f, 3.1415927f);
      // This call passes board1 again with the same 5 and 3.1415927 as its first arc, so one Board
      // instance serves two arcs. Changing its makeBoard arguments affects both.
      LevelBoardsBuilder.addBoardsInCircle(boards, 35, board1, 5f, 3.1415927f);
      // board2 is reused here with the last float changed from 3.1415927 to 2.1991148.
      LevelBoardsBuilder.addBoardsInCircle(boards, 35, board2, 8f, 2.1991148f);
      Vector2D[] vector2DArray2 = new Vector2D[3] { new Vector2D(10f, 3f), new Vector2D(4f, 0f), new Vector2D(10f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray2);
      return new Level(boards, scores);
    }

    /// <summary>
    /// Starts with three identical small arcs, then repeats a block of three arcs and a short list
    /// three times before the closing list.
    /// </summary>
    private static Level createLevel5()
    {
      float[] scores = new float[3] {32f, 25f, 20f};
      LevelBoards boards = new LevelBoards();
      Vector2D[] vector2DArray1 = new Vector2D[] { new Vector2D(-0.5f, -0f),new Vector2D(2f, 0f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray1);
      // The three makeBoard/addBoardsInCircle pairs here are identical. Each builds a fresh Board
      // from the same four arguments and passes the negative value -1.5707964.
      Board board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 0f, -1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 15, board1, 0.5f, -1.5707964f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 0f, -1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 15, board1, 0.5f, -1.5707964f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 0f, -1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 15, board1, 0.5f, -1.5707964f);
      Vector2D[] vector2DArray2 = new Vector2D[] { new Vector2D(0f, 0f), new Vector2D(3f, -3f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray2);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, -1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 1f, 2.0943952f);
      Vector2D[] vector2DArray3 = new Vector2D[] { new Vector2D(1.5f, 2.5f), new Vector2D(0f, 0.5f ), new Vector2D(2f, 0f), new Vector2D(2f, 0f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray3);
      // roundBoards uses 3 here, one more than the 2 used in most other calls in this class.
      Vector2D[] vector2DArray4 = new Vector2D[3] {new Vector2D(0f, -0f), new Vector2D(3f, 0f), new Vector2D(1f, 1f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray4);
      LevelBoardsBuilder.roundBoards(boards, 3, 1.3f, 0.14959966f);
      // These four two-entry lists are added back to back with no arc or roundBoards call between
      // them.
      Vector2D[] vector2DArray5 = new Vector2D[2] { new Vector2D( 5f, 3.8f), new Vector2D(0f, -4f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray5);
      Vector2D[] vector2DArray6 = new Vector2D[2] { new Vector2D(-2f, 4f), new Vector2D(0f, -1f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray6);
      Vector2D[] vector2DArray7 = new Vector2D[2] { new Vector2D(0f, -1f), new Vector2D(0f, -3f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray7);
      Vector2D[] vector2DArray8 = new Vector2D[2] { new Vector2D(0f, 0f), new Vector2D(3f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray8);

      // This block of three arcs and the (1.2, 0.2), (1, 0.2) list appears three times. In the
      // second and third copies the first makeBoard ends at (1, 0.2) instead of (1, 0).
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, 0f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 12, board1, 1f, 1.5707964f);
      // The 0.6 is the only nonzero start value in the repeated block.
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.6f, 0f, 1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 12, board1, 1f, 1.5707964f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, -1f, 0f);
      // The third arc of each copy uses 15, 0.9 and 3.6128316, where the first two arcs use 12, 1
      // and 1.5707964.
      LevelBoardsBuilder.addBoardsInCircle(boards, 15, board1, 0.9f, 3.6128316f);

      Vector2D[] vector2DArray9 = new Vector2D[] { new Vector2D(1.2f, 0.2f), new Vector2D(1f, 0.2f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray9);

      // Second copy of the repeated block.
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, 0.2f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 12, board1, 1f, 1.5707964f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.6f, 0f, 1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 12, board1, 1f, 1.5707964f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, -1f, 0f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 15, board1, 0.9f, 3.6128316f);

      Vector2D[] vector2DArray10 = new Vector2D[2] { new Vector2D(1.2f, 0.2f), new Vector2D(1f, 0.2f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray10);

      // Third copy of the repeated block; the closing list follows it.
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, 0.2f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 12, board1, 1f, 1.5707964f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.6f, 0f, 1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 12, board1, 1f, 1.5707964f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, -1f, 0f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 15, board1, 0.9f, 3.6128316f);

      Vector2D[] vector2DArray11 = new Vector2D[2] { new Vector2D(1.2f, 0.2f), new Vector2D(1f, 0.2f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray11);
      Vector2D[] vector2DArray12 = new Vector2D[3] { new Vector2D(2f, -0f), new Vector2D(5f, 0f), new Vector2D(10f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray12);
      return new Level(boards, scores);
    }

    /// <summary>
    /// Runs a four-entry list, roundBoards and a 25-count arc twice, then a third list, then
    /// several arcs whose Boards start away from the origin, and ends with a long alternating list.
    /// </summary>
    private static Level createLevel6()
    {
      float[] scores = new float[3] {22f, 17f, 14.3f};
      LevelBoards boards = new LevelBoards();
      Vector2D[] vector2DArray1 = new Vector2D[] { new Vector2D(-0.5f, -0f), new Vector2D(2f, -2f), new Vector2D(1f, 0f), new Vector2D(0.6f, 0.5f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray1);
      LevelBoardsBuilder.roundBoards(boards, 3, 0.8f, 0.10471976f);
      Board board1 = LevelBoardsBuilder.makeBoard(0.7f, 0.55f, 1.65f, 1.55f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 0.7f, 4.8694687f);
      // This list matches the first one except for its leading entry, (0.42, -0.68) in place of
      // (-0.5, -0).
      Vector2D[] vector2DArray2 = new Vector2D[] { new Vector2D(0.42f, -0.68f), new Vector2D(2f, -2f), new Vector2D(1f, 0f), new Vector2D(0.6f, 0.5f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray2);
      LevelBoardsBuilder.roundBoards(boards, 3, 0.8f, 0.10471976f);

      // The Board here is identical to the earlier one, (0.7, 0.55) to (1.65, 1.55), a difference
      // of (0.95, 1.0).
      board1 = LevelBoardsBuilder.makeBoard(0.7f, 0.55f, 1.65f, 1.55f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 0.7f, 4.8694687f);
      // Compared with the two lists above, the last two entries become (1.5, 0) and (0.8, 1.2),
      // and roundBoards uses 1 instead of 0.8.
      Vector2D[] vector2DArray3 = new Vector2D[4] { new Vector2D(0.42f, -0.68f), new Vector2D(2f, -2f), new Vector2D(1.5f, 0f), new Vector2D(0.8f, 1.2f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray3);
      LevelBoardsBuilder.roundBoards(boards, 3, 1f, 0.10471976f);
      Vector2D[] vector2DArray4 = new Vector2D[] { new Vector2D(-2f, -4f), new Vector2D(0.5f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray4);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, 0f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 5f, 1.5707964f);
      Vector2D[] vector2DArray5 = new Vector2D[2] { new Vector2D(0f, 0f), new Vector2D(0f, 3f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray5);
      // Both ends share y = -8.1, so this Board spans (0.8, 0). The arc then gets a negative
      // value, -3.1415927.
      board1 = LevelBoardsBuilder.makeBoard(-6.3f, -8.1f, -5.5f, -8.1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 0.75f, -3.1415927f);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, -1f, 0f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 0.6f, -1.5707964f);
      // The Board runs from (-0.7, -3.8) to (0.3, -2.8), an even (1, 1) difference.
      board1 = LevelBoardsBuilder.makeBoard(-0.7f, -3.8f, 0.3f, -2.8f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 25, board1, 3f, 0.7853982f);
      // This array has 25 entries: three leading ones, ten (0.3, 0.1)/(0.3, -0.1) pairs whose y
      // parts cancel and whose x parts total 6, then (3, 0) and (10, 0).
      Vector2D[] vector2DArray6 = new Vector2D[] { new Vector2D(-5f, -2.5f), new Vector2D(1f, -1f), new Vector2D(3.5f, 0f),
        new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
        new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
        new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
        new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
        new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
        new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
        new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
        new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
        new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
        new Vector2D(0.3f, 0.1f),new Vector2D(0.3f, -0.1f),
        new Vector2D(3f, 0f),
        new Vector2D(10f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray6);
      return new Level(boards, scores);
    }

    /// <summary>
    /// Only this builder computes an argument at run time, using System.Math for the two arcs after
    /// the first list. Every other value is a literal.
    /// </summary>
    private static Level createLevel7()
    {
      float[] scores = new float[3] {20f, 12f, 10.5f};
      LevelBoards boards = new LevelBoards();
      Vector2D[] vector2DArray1 = new Vector2D[] { new Vector2D(-0.5f, -0f), new Vector2D(2f, 0f), new Vector2D(1f, 3f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray1);
      LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, 0.14959966f);
      // The Board's (1, 3) end matches the last entry of the list above. The later Board ending at
      // (1, -3) likewise matches the (1, -3) list before it.
      Board board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, 3f);
      // Math.Acos works in double and returns radians: acos(1/3) is about 1.2309594. The code
      // casts that to float and doubles it to about 2.4619188. Here both that value and -0.8 are
      // negated, while the matching call below passes +1.15 and the positive value.
      LevelBoardsBuilder.addBoardsInCircle(boards, 20, board1, -0.8f, -2 * (float)Math.Acos((0.3333333333333333)));
      Vector2D[] vector2DArray2 = new Vector2D[] { new Vector2D(0f, 0f), new Vector2D(1f, -3f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray2);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, -3f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 35, board1, 1.15f, 2 * (float)Math.Acos((0.3333333333333333)));
      Vector2D[] vector2DArray3 = new Vector2D[] { new Vector2D(0f, 0f), new Vector2D(1.5f, 4.5f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray3);
      Vector2D[] vector2DArray4 = new Vector2D[] { new Vector2D(1.6f, 0f), new Vector2D(0f, 0.1f), new Vector2D(0f, 0.4f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray4);
      LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, 0.14959966f);

      Vector2D[] vector2DArray5 = new Vector2D[] { new Vector2D(0f, 0f), new Vector2D(0f, 1.4f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray5);
      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 0f, 1f);
      // Besides the first arc, this is the only arc call in this builder with a negative last
      // value.
      LevelBoardsBuilder.addBoardsInCircle(boards, 20, board1, 0.3f, -6.2831855f);

      // The first two entries are the same (0, -2).
      Vector2D[] vector2DArray6 = new Vector2D[] { new Vector2D(0f, -2f), new Vector2D(0f, -2f), new Vector2D(5f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray6);
      LevelBoardsBuilder.roundBoards(boards, 2, 1.3f, 0.14959966f);

      board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, 0f);
      // A count of 3 is the smallest passed to any arc call in this class.
      LevelBoardsBuilder.addBoardsInCircle(boards, 3, board1, 1f, 0.44879895f);
      Vector2D[] vector2DArray7 = new Vector2D[] { new Vector2D(2f, 0f), new Vector2D(4f, 0f), new Vector2D(10f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray7);
      return new Level(boards, scores);
    }

    /// <summary>
    /// The scores 35, 14 and 11 have the widest gap between first and second value (21) of the
    /// eight builders.
    /// </summary>
    private static Level createLevel8()
    {
      float[] scores = new float[3] {35f, 14f, 11f};
      LevelBoards boards = new LevelBoards();
      Vector2D[] vector2DArray1 = new Vector2D[] {new Vector2D(0f, 14f), new Vector2D(1f, -1f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray1);
      Board board1 = LevelBoardsBuilder.makeBoard(0.0f, 0.0f, 1f, -1f);
      LevelBoardsBuilder.addBoardsInCircle(boards, 35, board1, 1f, 2.1991148f);
      Vector2D[] vector2DArray2 = new Vector2D[2] {new Vector2D(0f, 0f), new Vector2D(1f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray2);
      Vector2D[] vector2DArray3 = new Vector2D[3] {new Vector2D(1f, 0f), new Vector2D(0f, -1f), new Vector2D(1f, 0f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray3);
      Vector2D[] vector2DArray4 = new Vector2D[2] {new Vector2D(0f, 0.75f), new Vector2D(0f, 0.5f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray4);
      Vector2D[] vector2DArray5 = new Vector2D[3] {new Vector2D(0.6f, -1.3f), new Vector2D(1f, 0.05f), new Vector2D(0f, 1.5f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray5);
      // This call passes boards.getNumBoards() where other calls pass 2, 3 or 5. Its int argument
      // is therefore whatever that method returns at this point, which reflects every earlier call
      // in this builder, so adding or removing an earlier call changes it without editing this
      // line.
      LevelBoardsBuilder.roundBoards(boards, boards.getNumBoards(), 0.8f, 0.09519978f);
      Vector2D[] vector2DArray6 = new Vector2D[2] {new Vector2D(0f, 0f), new Vector2D(-0.1f, 0.16f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray6);
      LevelBoardsBuilder.roundBoards(boards, 2, 0.3f, 0.09519978f);
      Vector2D[] vector2DArray7 = new Vector2D[4] {new Vector2D(-3.4f, 0.34f), new Vector2D(0f, -3.5f), new Vector2D(2.5f, 0f), new Vector2D(0f, 1.45f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray7);
      // 0.053247336 is used by this call and the next roundBoards call only.
      LevelBoardsBuilder.roundBoards(boards, 3, 1.15f, 0.053247336f);
      Vector2D[] vector2DArray8 = new Vector2D[3] {new Vector2D(0f, 1.05f), new Vector2D(0f, 0.5f), new Vector2D(-0.4f, 0.4f) };
      LevelBoardsBuilder.addBoards(boards, vector2DArray8);
      LevelBoardsBuilder.roundBoards(boards, 2, 0.9f, 0.053247336f);
      // The last list repeats (10, 0), and unlike in the other builders a roundBoards call still
      // follows it.
      Vector2D[] vector2DArray9 = new Vector2D[] { new Vector2D(-8f, 1f), new Vector2D(0f, -5f), new Vector2D(10f, 0f), new Vector2D(10f, 0f)};
      LevelBoardsBuilder.addBoards(boards, vector2DArray9);
      // 4f is the largest first float passed to roundBoards in this class, and 0.116355285 appears
      // only here. This is the last change made to boards before the Level is built.
      LevelBoardsBuilder.roundBoards(boards, 3, 4f, 0.116355285f);
      return new Level(boards, scores);
    }
  }
}
