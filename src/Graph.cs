/*
 * Builds a grid graph whose nodes take their positions from Map's cell positions, linking each
 * cell to its up, down, left and right neighbours. Cells are indexed row-major as Columns * row +
 * column, the same order as Map's position array. Cells marked 1 get no outgoing links but can
 * still be linked to by their neighbours.
 */
using UnityEngine;

public class Graph {
    public int Rows;
    public int Columns;
    public Node[] LstNode;
    public Map MyMap;
    public Graph (int[, ] grid) {
        if (MyMap == null) {
            MyMap = Singleton<Map>.Instance;
        }
        Rows = Common.sizeMapY;
        Columns = Common.sizeMapX;
        LstNode = new Node[grid.Length];
        for (int i = 0; i < LstNode.Length; i++) {
            LstNode[i] = new Node ();
            LstNode[i].PosX = MyMap.LstNodePostion[i].x;
            LstNode[i].PosY = MyMap.LstNodePostion[i].y;
        }
        for (int i = 0; i < Rows; i++) {
            for (int j = 0; j < Columns; j++) {
                // For example, with 5 columns, row 2 column 3 is index 13 and the cell below it is
                // index 18.
                Node node = LstNode[Columns * i + j];
                if (grid[i, j] != 1) {
                    if (i < Rows - 1) {
                        node.LstAdjacentNode.Add (LstNode[Columns * (i + 1) + j]);
                    }
                    if (i > 0) {
                        node.LstAdjacentNode.Add (LstNode[Columns * (i - 1) + j]);
                    }
                    if (j < Columns - 1) {
                        node.LstAdjacentNode.Add (LstNode[Columns * (i) + j + 1]);
                    }
                    if (j > 0) {
                        node.LstAdjacentNode.Add (LstNode[Columns * (i) + j - 1]);
                    }
                }
            }
        }
    }
}
