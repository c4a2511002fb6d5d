/*
 * Delegate signature passing a UserControlBase sender together with a page title string.
 */
namespace Alvero.Trader.Framework
{
    using Alvero.Trader.UserControls.Base;

    public delegate void ControlNameChangeEventDelegate(UserControlBase sender, string pageTitle);
}
