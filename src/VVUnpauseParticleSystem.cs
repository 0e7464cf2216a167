using UnityEngine;

/*
 * Unpause effect for ParticleSystem components.
 * Usage: add to same gameObject as any ParticleSystem that is in emit mode with high emission rate.
*/

[RequireComponent(typeof(ParticleSystem))]

public class VVUnpauseParticleSystem : MonoBehaviour
{	
	float _timeAtLastFrame;
	ParticleSystem _particleSystem;
	float _deltaTime;
	
	/// <summary>
	/// Seeding the timestamp here keeps the first Update delta small.
	/// </summary>
	public void Awake(){		
        _timeAtLastFrame = Time.realtimeSinceStartup;
        
        _particleSystem = gameObject.GetComponent<ParticleSystem>();
	}
    
    /// <summary>
    /// Frame time is measured with realtimeSinceStartup, which keeps running while timeScale is 0.
    /// </summary>
    public void Update(){
        _deltaTime = Time.realtimeSinceStartup - _timeAtLastFrame;
        
        _timeAtLastFrame = Time.realtimeSinceStartup;
        
        // Only while paused: the particles are stepped manually by real elapsed time; at normal
        // speed Unity advances them itself.
        if (Time.timeScale == 0){
            // The step is added to the current state (restart false) and not passed to children.
            _particleSystem.Simulate(_deltaTime, false, false);
            _particleSystem.Play();
            
            // Stop it when it reached full length
            if (_particleSystem.time >= _particleSystem.duration) {
                _particleSystem.Stop();
            }
        }
    }
}
