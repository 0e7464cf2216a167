/*
 * Keeps a single Map alive across scene loads and lays out cell positions on a grid from Common's
 * origin and cell size.
 */
using UnityEngine;

public class Map : Singleton<Map> {
    public Vector2[] LstNodePostion;
    void Awake () {
        if (Singleton<Map>.Instance == this) {
            DontDestroyOnLoad (this);
        } else {
            Destroy (this.gameObject);
        }
    }
    void Start () {
        // Row i, column j is stored at index sizeMapX * i + j, the same order Graph uses.
        LstNodePostion = new Vector2[Common.sizeMapX * Common.sizeMapY];
        for (int i = 0; i < Common.sizeMapY; i++) {
            for (int j = 0; j < Common.sizeMapX; j++) {
                LstNodePostion[Common.sizeMapX * i + j] = new Vector2 (Common.posX + Common.sizeWidth * j, Common.posY + Common.sizeHeight * i);
            }
        }
    }
}
