/*
 * Each frame, destroys the click-effect object once its ParticleSystem has stopped or reports a
 * time of -1, as long as the object is active in the hierarchy.
 */
using UnityEngine;

public class VVClickEffectHide : MonoBehaviour {

    bool _reuseable = false;

    ParticleSystem _particleSystem;
    
        void Awake(){
        _particleSystem = gameObject.GetComponent<ParticleSystem>();
        _reuseable = true;
    }

    void Update(){
       if(_particleSystem.isStopped || _particleSystem.time == -1){
            if(gameObject.activeInHierarchy) {
                Destroy(gameObject);
            }
        }
    }

    public void MarkReuseable(bool flag){
        _reuseable = flag;
    }
    
}//class
