/*
 * A graph vertex holding a position, neighbour links and a parent link.
 */
using System.Collections.Generic;
using UnityEngine;

public class Node {
    public List<Node> LstAdjacentNode = new List<Node> ();
    public float PosX;
    public float PosY;
    public Node Parent;
    /// <summary>
    /// Only Parent is reset; the neighbour links stay.
    /// </summary>
    public void Clear () {
        Parent = null;
    }

}
