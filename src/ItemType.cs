/// <summary>
/// What stands in one row of a block's lane.
/// </summary>
public enum ItemType
{
    None,
    Train,
    SlantTrain,
    Barigade
}
