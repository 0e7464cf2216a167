using UnityEngine;

/// <summary>
/// Turns this sprite toward m_Target around the z axis and stretches it along x so it reaches the
/// target.
/// </summary>
public class RotateToTarget : MonoBehaviour {
    public GameObject m_Target;
    SpriteRenderer m_SpriteRender;
    float m_OriginScale;

    // Use this for initialization
    void Start () {
        m_OriginScale = transform.localScale.x;
        m_SpriteRender = GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        UpdateRotation();
        UpdateLength();
    }

    void UpdateLength()
    {
        // determine sprite length (in world space):
        Vector2 size = m_SpriteRender.sprite.rect.size;   // get size in pixels
        // For example, 200 pixels at 100 pixels per unit is 2 world units.
        Vector2 spriteLengthWorldSpace = size / m_SpriteRender.sprite.pixelsPerUnit;   // convert to world units

        Debug.Log($"Size: {size.x} y:{size.y}");

        // determine length to target (in world space):
        float distanceToTarget = (m_Target.transform.position - transform.position).magnitude;

        // setting strength (to distance):
        transform.localScale = new Vector3(distanceToTarget / spriteLengthWorldSpace.x, 1, 1);
    }

    void UpdateRotation()
    {
        Vector3 deltaPosition = m_Target.transform.position - transform.position;
        Vector3 desiredDirection = Vector3.RotateTowards(transform.forward, deltaPosition, 1, 0);
        // Vector2.Angle only returns 0 to 180. The sign of y extends this to -180 to 180.
        var angle = Vector2.Angle(Vector2.right, new Vector2(desiredDirection.x, desiredDirection.y)) * (desiredDirection.y > 0 ? 1 : -1);

        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
    }
}
