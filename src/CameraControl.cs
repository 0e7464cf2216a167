/*
 * Moves a camera rig toward offset targets and shakes a child transform, running per-frame logic
 * only while one of the two is active. Move and Shake set their own state and re-enable the
 * component. Update advances both, and whichever finishes last disables it again. The shake works
 * in ShakeAxis local space around the base x and y captured in Start, so it does not disturb the
 * main movement.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public Transform MainAxis;
    public float MoveSpeed = 10.0f;
    public float SnapDistance = 0.25f;
    public Transform ShakeAxis;

    public bool IsMoving { get; private set; }

    private Vector3 _newPosition;
    private float _currentMoveSpeed;
    private bool _isShaking;
    private int _shakeCount;
    private float _shakeIntensity;
    private float _shakeSpeed;

    private float _baseX;
    private float _baseY;

    private Vector3 _nextShakePosition;

    // Use this for initialization
    void Start()
    {
        // Disabled at start so Update costs nothing until Move or Shake turns it on.
        enabled = false;
        _baseX = ShakeAxis.localPosition.x;
        _baseY = ShakeAxis.localPosition.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (IsMoving)
        {
            MainAxis.position = Vector3.MoveTowards(MainAxis.position, _newPosition, Time.deltaTime * _currentMoveSpeed);
            // Vector2.Distance ignores z, so only the x and y gap decides when to snap to the
            // exact target.
            if (Vector2.Distance(MainAxis.position, _newPosition) < SnapDistance)
            {
                MainAxis.position = _newPosition;
                IsMoving = false;
                if (!_isShaking)
                    enabled = false;
            }
        }

        if (_isShaking)
        {
            ShakeAxis.localPosition = Vector3.MoveTowards(ShakeAxis.localPosition, _nextShakePosition, Time.deltaTime * _shakeSpeed);
            // A shake target counts as reached within a fifth of the intensity, for example 0.1
            // for an intensity of 0.5.
            if (Vector2.Distance(ShakeAxis.localPosition, _nextShakePosition) < _shakeIntensity / 5.0f)
            {
                _shakeCount--;
                if (_shakeCount <= 0)
                {
                    _isShaking = false;
                    ShakeAxis.localPosition = new Vector3(_baseX, _baseY, ShakeAxis.localPosition.z);
                    if (!IsMoving)
                    {
                        enabled = false;
                    }
                }
                else
                {
                    // With shakes = 3 the path is two random targets, then the base position, then
                    // the stop at count 0, so a shake ends centred.
                    if (_shakeCount <= 1)
                        _nextShakePosition = new Vector3(_baseX, _baseY, ShakeAxis.localPosition.z);
                    else
                        DetermineNextShakePosition();
                }
            }
        }
    }

    public void Move(float x, float y, float speed = 0) {
        if (speed > 0)
            _currentMoveSpeed = speed;
        else
            _currentMoveSpeed = MoveSpeed;
        // The target is relative to this component's own transform, not to MainAxis, and keeps the
        // current z.
        _newPosition = new Vector3(transform.position.x + x, transform.position.y + y, transform.position.z);
        IsMoving = true;
        enabled = true;
    }

    public void SetPosition(Vector2 position) {
        Vector3 p = new Vector3(position.x, position.y, MainAxis.position.z);
        MainAxis.position = p;
    }

    public void Shake(float intensity, int shakes, float speed) {
        enabled = true;
        _isShaking = true;
        _shakeCount = shakes;
        _shakeIntensity = intensity;
        _shakeSpeed = speed;
        DetermineNextShakePosition();
    }

    void DetermineNextShakePosition() {
        // Random targets are offsets around _baseX and _baseY.
        _nextShakePosition = new Vector3(_baseX + Random.Range(-_shakeIntensity, _shakeIntensity), _baseY + Random.Range(-_shakeIntensity, _shakeIntensity), ShakeAxis.localPosition.z);
    }
}
