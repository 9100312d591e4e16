/// <summary>
/// Holds one level's room index array, serialized with JsonUtility by RandomLevelsData.
/// </summary>
[System.Serializable]
public class RandomLevel
{
    public int[] roomsIndexes;

    public RandomLevel(int[] roomsIndexes)
    {
        this.roomsIndexes = roomsIndexes;
    }
}
