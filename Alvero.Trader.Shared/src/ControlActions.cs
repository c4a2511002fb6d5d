namespace Alvero.Trader.Shared
{
    /// <summary>
    /// What a user control asks its host to do. The title requests all carry the new title text
    /// and share one value.
    /// </summary>
    public enum ControlActions
    {
        CHANGENAME = 0, ChangeText = 0, ChangeTitle = 0, UpdateTitle = 0, CHANGEHEADER = 0,
        OnRequestQuickSymbol = 1,
        Scroll = 2,
        Search = 3,
        DisplayInstruments = 4,
    }
}
