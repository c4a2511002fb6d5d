namespace Alvero.Trader.Data
{
    /// <summary>
    /// How a price alert compares the last trade with its level; stored as an int in Alert.Condition.
    /// </summary>
    public enum AlertCondition
    {
        Over,
        Equals,
        Under
    }
}
