using System;
using Alvero.Trader.Shared;

namespace Alvero.Trader.Framework.Controls
{
    /// <summary>
    /// A control's item was double-clicked; sender is the item's drag payload.
    /// </summary>
    public delegate void ControlDoubleClickEventDelegate(DragObjectClass sender);

    /// <summary>
    /// A button of a control was clicked.
    /// </summary>
    public delegate void ControlClickEventDelegate(object sender, EventArgs e);

    /// <summary>
    /// The settings button of a provider row was clicked.
    /// </summary>
    public delegate void SingleLoginEditProviderSettings(int providerId);
}
