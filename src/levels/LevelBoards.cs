using System;
using System.Collections.Generic;
using BikeraceWP.common;

namespace BikeraceWP.levels
{
    internal class LevelBoards
    {
        private const int MAX_BOARDS_PER_GROUP = 40;
        private const int INITIAL_SEGMENTATION = 40;

        private List<bikerace.Board> boards = new List<bikerace.Board>();
        /// <summary>
        /// The area starts inverted (left huge, right tiny) so the first board added sets every
        /// edge. Y grows upward here: top holds the largest y.
        /// </summary>
        private RectF area = new RectF(9999999f, -9999999f, -9999999f, 9999999f);

        // Optimization - boards divided by groups by position
        private List<LevelBoards> groups = null;

        public LevelBoards()
        {
        }

        public void addBoard(bikerace.Board board) 
        {
            boards.Add(board);
            updateArea(board);
        }
        
        public void addBoard(bikerace.Board board, int index)
        {
            // Inserting a board only grows the area; removing boards never shrinks it.
            boards.Insert(index, board);
            updateArea(board);
        }

        public void addBoards(LevelBoards boardsToAdd)
        {
            int numBoards = boardsToAdd.getNumBoards();
            for (int i = 0; i < numBoards; i++)
            {
                this.addBoard(boardsToAdd.boards[i]);
            }
        }

        public RectF getArea()
        {
            return area;
        }

        public bikerace.Board getBoard(int index)
        {
            return boards[index];
        }

        public bikerace.Board getFirstBoard()
        {
            return boards[0];
        }

        public bikerace.Board getLastBoard()
        {
            return boards[boards.Count - 1];
        }

        public int getNumBoards()
        {
            return boards.Count;
        }

        public bikerace.Board[] toArray()
        {
            return boards.ToArray();
        }

        private void updateArea(bikerace.Board lastBoardAdded)
        {
            area.left = Math.Min(Math.Min(area.left, lastBoardAdded.v1.x), lastBoardAdded.v2.x);
            area.right = Math.Max(Math.Max(area.right, lastBoardAdded.v1.x), lastBoardAdded.v2.x);
            area.top = Math.Max(Math.Max(area.top, lastBoardAdded.v1.y), lastBoardAdded.v2.y);
            area.bottom = Math.Min(Math.Min(area.bottom, lastBoardAdded.v1.y), lastBoardAdded.v2.y);
        }

        public void optimize()
        {
            //Optimization - get the nearest boards
            groups = groupBoardsByPosition(this);
        }

        #region Optimization Methods

        private static List<LevelBoards> groupBoardsByPosition(LevelBoards boardsToGroup)
        {
            int numBoards = boardsToGroup.getNumBoards();
            // The width is split into 40 equal slices. For example, an area 800 wide gives slices
            // 20 wide.
            float widthGroup = boardsToGroup.area.width() / INITIAL_SEGMENTATION;

            //Adicionar ao grupo as pranchas que tem o seu v1 dentro dos limites
            List<LevelBoards> res = new List<LevelBoards>(INITIAL_SEGMENTATION);
            Dictionary<int, bool> addedBoards = new Dictionary<int, bool>();
            for (int i = 0; i < numBoards; i++)
            {
                addedBoards[i] = false;
            }

            float min = boardsToGroup.area.left;
            float max = min + widthGroup;
            int j;
            for (j = 0; j < INITIAL_SEGMENTATION; j++)
            {
                LevelBoards group = new LevelBoards();

                for (int i = 0; i < numBoards; i++)
                {
                    bikerace.Board board = boardsToGroup.getBoard(i);
                    // Slice ends are inclusive, so a v1.x on a boundary goes to the lower slice;
                    // the flag stops it being added twice. The last slice reaches the area's right
                    // edge whatever the rounding. Only v1 decides the slice, so a board can reach
                    // past its group's range, but the group's own area grows to cover both points.
                    if (addedBoards[i] == false && board.v1.x >= min && (board.v1.x <= max || j == INITIAL_SEGMENTATION - 1))
                    {
                        group.addBoard(board);
                        addedBoards[i] = true;
                    }
                }

                min += widthGroup;
                max += widthGroup;

                // Empty slices are dropped, so groups in the result are not evenly spaced.
                if (group.boards.Count > 0)
                {
                    res.Add(group);
                }
            }


            // Ajustar grupos - os grupos com o mesmo numero maximo juntam-se

            j = 0;
            while (true)
            {
                if (j >= res.Count)
                {
                    break;
                }

                if (j + 1 >= res.Count)
                {
                    break;
                }

                LevelBoards current = res[j];
                int current_num = current.getNumBoards();

                // Neighbouring groups are merged while their total stays at or below 40, keeping
                // the order by x.
                if (current_num < MAX_BOARDS_PER_GROUP)
                {
                    LevelBoards next = res[j + 1];
                    int next_num = next.getNumBoards();
                    if (current_num + next_num <= MAX_BOARDS_PER_GROUP)
                    {
                        current.addBoards(next);
                        res.RemoveAt(j + 1);

                        // not incremented j because it could continue to add boards to current group
                    }
                    else
                    {
                        j++;
                    }
                }
                else
                {
                    j++;
                }
            }            
            

            // Colocar os grupos com o limiar máximo a infinito
            int numGroups = res.Count;
            for (int i = 0; i < numGroups; i++)
            {
                LevelBoards current = res[i];
                // The vertical bounds are made unbounded so a group is chosen only by x overlap.
                current.area.top = -1 * 99999.9f;
                current.area.bottom = 99999.9f;
            }

            return res;
        }

        public void getNearestBoards(RectF boundingBox, LevelBoards nearestBoards)
        {
            // optimize must have been called first, or groups is null.
            int numGroups = groups.Count;
            nearestBoards.boards.Clear();   // used to acelerate, because iitt seems to doesn't reallocate memory of the list when clear

            for (int i = 0; i < numGroups; i++)
            {
                LevelBoards group = groups[i];

                if (RectF.intersects(boundingBox, group.area))
                {
                    // Boards are copied by reference into the caller's list, which is reused each
                    // call to avoid allocations.
                    nearestBoards.boards.AddRange(group.boards);
                }
            }            
        }

        #endregion
    }
}
