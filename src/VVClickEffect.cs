/*
 * Spawns a particle effect at each left mouse press, reusing an instance from a VVClickEffectPool
 * before instantiating the prefab. The object survives scene loads and draws the effects through
 * its child camera ClickEffectCamera, which IsInited expects to cull only the
 * kClickEffectLayerName layer. Changing the prefab or ignorePause destroys every pooled and live
 * effect, so nothing set up under the old settings is reused. With ignorePause set, each
 * VVUnpauseParticleSystem in a spawned effect is switched on so it keeps animating when the time
 * scale is zero.
 */
using UnityEngine;
using System;

/*
 * Implements effect which animates a particle system at the location of a mouse click (left mouse button).
*/

[ExecuteInEditMode]
public class VVClickEffect : MonoBehaviour {
    
#region Constants

    public const string kClickEffectLayerName = "VVClickEffect";
    
#endregion
    
    
#region Serializable properties
    
    [SerializeField] GameObject _clickEffectPrefab;
    
    
    public GameObject clickEffectPrefab {
        get {
            return _clickEffectPrefab;
        }
        set {
            // The prefab itself is moved onto the effect layer, so every instance created from it
            // afterwards is visible to the effect camera.
            if (_clickEffectPrefab != value) {
                _clickEffectPrefab = value;
                if(_clickEffectPrefab != null) {
                    
                    SetLayerRecursively(_clickEffectPrefab, LayerMask.NameToLayer(kClickEffectLayerName));

                    DestroyAllExisting();
                }
            }
        }
    }
    
#endregion
    
#region Public properties
		public Camera effectCamera { get; private set; }	    
    public VVClickEffectPool pool { get; private set; }
    
    [SerializeField] bool _ignorePause = false;
    public bool ignorePause {
        get {
            return _ignorePause;
        }
        set {  
            if(_ignorePause != value){
                _ignorePause = value;
                DestroyAllExisting();
            }
        }
    }
    
#endregion
    
    
    void Awake () {
				DontDestroyOnLoad (gameObject);
				// Awake needs a direct child named ClickEffectCamera that carries a Camera;
				// without one, the lookup fails with a null reference.
				effectCamera = transform.Find("ClickEffectCamera").GetComponent<Camera>();
        pool = new VVClickEffectPool();
    }
    
    
    void Update () {
        
        if(Input.GetMouseButtonDown(0)) { // LMB
            
            // GetFree returns null when the pool is empty, and that null is what selects the
            // Instantiate branch.
            GameObject go = pool.GetFree();
            
            if(go != null) {
                // Reuse
                go.SetActive(true);
            }
            else {
                // Create new
                go = Instantiate(clickEffectPrefab);
            }
         
            Vector3 clickPos = effectCamera.ScreenToWorldPoint(Input.mousePosition);
            
            // Parenting under this object keeps effects alive across scene loads and lets
            // DestroyAllExisting find them among its children.
            go.transform.parent = transform;
            go.transform.position = new Vector3(clickPos.x, clickPos.y, clickPos.z);
            
            go.GetComponent<ParticleSystem>().Play();
            
            if(ignorePause) {
                
                foreach (VVUnpauseParticleSystem uppg in go.GetComponentsInChildren<VVUnpauseParticleSystem>()) {
                    uppg.enabled = true;
                }
                
                go.GetComponent<VVClickEffectHide>().MarkReuseable(false);
            }
            else {
                go.GetComponent<ParticleSystem>().enableEmission = true;
            }
            
        }
        
    }
    
    /// <summary>
    /// Returns an effect to the pool, and GetFree later hands effects back out in first-in,
    /// first-out order.
    /// </summary>
    void CE_Collect(GameObject effectGO) {
        pool.Collect(effectGO);
    } 
    
    public bool IsInited() {
        
        int layerIndex = LayerMask.NameToLayer(kClickEffectLayerName);
        
        // True only when the layer name exists, the whole hierarchy is on that layer and the
        // camera's mask is exactly that one bit; for layer 8 the mask must equal 1 << 8, which is
        // 256.
        return (layerIndex != -1) && IsLayerSetRecursively(this.gameObject, layerIndex) && effectCamera.cullingMask == (1 << layerIndex);   
    }
    
    public void SetCameraCulling(int effectLayer) {        
        effectCamera.cullingMask = (1 << effectLayer);     
    }	
    
    public void SetLayerRecursively(int newLayer){
        SetLayerRecursively(gameObject, newLayer);   
    }
    
    void SetLayerRecursively(GameObject obj, int newLayer){
        obj.layer = newLayer;

        foreach(Transform child in obj.transform){
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }
    
    /// <summary>
    /// Depth-first check that returns false at the first object found on a different layer.
    /// </summary>
    bool IsLayerSetRecursively(GameObject obj, int newLayer) {
        
        if(obj.layer == newLayer) {
        
            foreach(Transform child in obj.transform){
                if(!IsLayerSetRecursively(child.gameObject, newLayer)) {
                    return false;   
                }
            }
            
            return true;
        }
        
        return false;
    }   
    
   /// <summary>
   /// The prefab must carry a ParticleSystem, and the VVClickEffectHide check is made on this
   /// object, not on the prefab.
   /// </summary>
   public bool IsConfigOK() {
        return (clickEffectPrefab != null) 
            && (clickEffectPrefab.GetComponent<ParticleSystem>() != null)
            && GetComponent<VVClickEffectHide>() != null;
    } 

    void DestroyAllExisting(){
        
        if(pool != null) {
            pool.Drain();
        }
        
        // Handle without pool ok
        foreach(Transform child in transform) {
            // The camera child is kept by matching its name; every other child is destroyed,
            // whether active or not.
            if (child.gameObject.name != effectCamera.gameObject.name){             
                Destroy(child.gameObject);
            }
        }
        
    }
    
}
