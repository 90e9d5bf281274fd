/// <summary>
/// Names the four care items; Play uses each name as an item's tag and key.
/// </summary>
public enum CorrectTag
{
    pamper,
    feeder,
    kidko,
    powder
}
