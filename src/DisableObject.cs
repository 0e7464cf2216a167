/*
 * Deactivates the object Time seconds after each enable, using a delayed Invoke.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour {

    public float Time;

	void OnEnable () {
        Invoke("DisableObj", Time);
	}
	
   

    void DisableObj()
    {
        this.gameObject.SetActive(false);
    }



}
