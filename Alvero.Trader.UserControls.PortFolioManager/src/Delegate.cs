namespace Alvero.Trader.UserControls.PortFolioManager
{
    /// <summary>
    /// Raised by a dialog with the object it created or edited.
    /// </summary>
    public delegate void InputFormEventDelegate(object sender);
}
