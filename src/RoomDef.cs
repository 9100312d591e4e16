using UnityEngine;

/// <summary>
/// Marks a room prefab that random levels can use.
/// </summary>
public class RoomDef : MonoBehaviour
{
}
