/*
 * Turns a level's boards into drawable meshes. createMesh walks the boards in order and cuts them
 * into runs in which each board ends exactly where the next begins. Each run goes to
 * createVerticesFromLinkedBoards, which builds one SceneNode holding a textured quad of vertices
 * per board.
 */
using System;
using System.Collections.Generic;
using BikeraceWP.bikerace;
using Microsoft.Xna.Framework.Graphics;
using BikeraceWP.engine.scene;
using Microsoft.Xna.Framework;
using BikeraceWP.common;

namespace BikeraceWP.levels
{
    class LevelMeshBuilder
    {
        /// <summary>
        /// Thickness of each drawn board, in the same units as the board coordinates.
        /// </summary>
        protected float boardWidth = 0.05f;

        public List<SceneNode> createMesh(Level level)
        {
            List<SceneNode> result = new List<SceneNode>();

            LevelBoards boards = level.getBoards();
            int firstLinkedBoardIndex = 0;

            Board currentBoard = null;
            Board nextBoard = null;

            int totalBoards = boards.getNumBoards();

            // Stops one short of the end because each step compares board i with board i+1.
            // Example: with boards 0 to 4, where board 2 does not end at board 3's start, i=2
            // closes run 0 to 2, and the final call below adds run 3 to 4.
            for (int i=0; i<totalBoards-1; i++)
            {
                currentBoard = boards.getBoard(i);
                nextBoard = boards.getBoard(i+1);
                if (currentBoard.v2.isEqual(nextBoard.v1) == false)
                {
                    result.Add(createVerticesFromLinkedBoards(boards, firstLinkedBoardIndex, i));
                    firstLinkedBoardIndex = i + 1;
                }
            }
            // Closes the last open run. With no boards the loop is skipped and this call gets 0 to
            // -1, which gives one node with no vertices.
            result.Add(createVerticesFromLinkedBoards(boards, firstLinkedBoardIndex, totalBoards-1));

            return result;
        }

        /// <summary>
        /// Builds four vertices per board: the board's v1 and v2, plus copies of both moved
        /// sideways by boardWidth. Indices simply count from 0 to j-1 and are shorts, so one run
        /// may hold at most 8192 boards (32768 vertices, last index 32767).
        /// </summary>
        private SceneNode createVerticesFromLinkedBoards(LevelBoards phaseBoards, int indexFirstLinked, int indexLastLinked)
        {

            VertexPositionTexture[] vertices = new VertexPositionTexture[4 * (indexLastLinked-indexFirstLinked+1)];
            int j = 0;
            // Reused for every board; set overwrites it each time.
            Vector2D vec = new Vector2D();
            for (int i = indexFirstLinked; i <= indexLastLinked; i++)
            {
                Board tempBoard = phaseBoards.getBoard(i);

                vec.set(tempBoard.v1).sub(tempBoard.v2);
                // The board's direction (v1 minus v2), turned by π/2 and scaled to length
                // boardWidth, is the sideways offset that both ends share.
                vec.rotate((float)Math.PI / 2).normalize().mult(boardWidth);
                Vector2D v1Temp = new Vector2D(tempBoard.v1).add(vec);
                Vector2D v2Temp = new Vector2D(tempBoard.v2).add(vec);

                // Vertex order per board is offset v1, v1, offset v2, v2. Texture left is at the
                // v1 end and right at the v2 end, with bottom on the offset edge and top on the
                // board line.
                vertices[j] = new VertexPositionTexture(new Vector3(v1Temp.x, v1Temp.y, 0), new Vector2(TextureCoordinates.BOARD.left, TextureCoordinates.BOARD.bottom));
                vertices[j + 1] = new VertexPositionTexture(new Vector3(tempBoard.v1.x, tempBoard.v1.y, 0), new Vector2(TextureCoordinates.BOARD.left, TextureCoordinates.BOARD.top));
                vertices[j + 2] = new VertexPositionTexture(new Vector3(v2Temp.x, v2Temp.y, 0), new Vector2(TextureCoordinates.BOARD.right, TextureCoordinates.BOARD.bottom));
                vertices[j + 3] = new VertexPositionTexture(new Vector3(tempBoard.v2.x, tempBoard.v2.y, 0), new Vector2(TextureCoordinates.BOARD.right, TextureCoordinates.BOARD.top));

                j += 4;
            }

            short[] indices = new short[j];
            for (int i = 0; i < j; i++)
            {
                indices[i] = (short)i;
            }

            return new SceneNode(vertices, indices);
        }
    }
}
