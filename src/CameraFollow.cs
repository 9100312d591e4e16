/*
 * Moves the camera along x to follow a tracked transform, lagging behind it by a serialized
 * offset. The camera only ever moves forward unless VIP mode is on. Awake and OnEnable publish the
 * active component as the static Instance.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField] Transform trackingObject;
    [SerializeField] Vector2 sourceAspect;
    [SerializeField] Vector3 offset;
    [SerializeField] private bool offsetByAspect;

    public static CameraFollow Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        Instance = this;

        Align();
    }

    void Start()
    {
        if (offsetByAspect)
        {
            var aspect = (float)Screen.height / Screen.width;
            // With sourceAspect (9,16), the ratio is 16/9 ≈ 1.78; a 1080×2340 screen gives 2.17,
            // so the offset is scaled by about 0.82 on taller screens.
            var diffAspect = sourceAspect.y / sourceAspect.x / aspect;
            offset *= diffAspect;
        }

        Debug.Log(offset);
    }

    void LateUpdate()
    {
        var targetPosition = trackingObject.position - offset;
        var currentPosition = transform.position;

        // Normal play ratchets the camera forward only; VIP mode lets it follow backwards too.
        if (currentPosition.x < targetPosition.x || GameManager.Instance.VipModeEnabled)
        {
            currentPosition.x = targetPosition.x;
        }

        transform.position = currentPosition;
    }

    /// <summary>
    /// Align snaps straight to the tracked x without subtracting offset.
    /// </summary>
    public void Align()
    {
        var targetPosition = trackingObject.position;
        var currentPosition = transform.position;

        currentPosition.x = targetPosition.x;

        transform.position = currentPosition;
    }
}
