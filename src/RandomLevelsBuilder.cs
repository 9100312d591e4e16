/*
 * Inspector holder for a RandomRooms asset and an index range whose endIndex defaults to 299.
 */
using UnityEngine;

public class RandomLevelsBuilder : MonoBehaviour
{
    public RandomRooms randomRooms;
    public int startIndex;
    public int endIndex = 299;
}
