/*
 * Holds spare click-effect objects in a first-in, first-out queue: Collect adds one, GetFree takes
 * the oldest or returns null when empty, and Drain destroys every queued object.
 */
using System.Collections.Generic;
using UnityEngine;

public class VVClickEffectPool
{

	System.Collections.Generic.Queue<GameObject> _reusePool = new System.Collections.Generic.Queue<GameObject>();
	
	public GameObject GetFree(){
        
        if(_reusePool.Count > 0) {
            return _reusePool.Dequeue();
        }
        else {
            return null;
        }

	}
    
    public void Collect(GameObject effectGO) {
        _reusePool.Enqueue(effectGO);
    }
    
    public void Drain() {
        // Counts down from the starting size, so each queued object is dequeued and destroyed
        // exactly once.
        for(int i = _reusePool.Count; i != 0; i--) {
            GameObject.Destroy(_reusePool.Dequeue());
        }
        _reusePool.Clear();
    }
    
    public int PoolCount() {
        return _reusePool.Count;   
    }

}
