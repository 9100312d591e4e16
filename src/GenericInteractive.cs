using UnityEngine;

/// <summary>
/// Base of the room's interactive props, such as the moving platforms.
/// </summary>
public abstract class GenericInteractive : MonoBehaviour
{
    public enum Mode
    {
        HorizontalMove
    }

    public abstract void Init();

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }
}
