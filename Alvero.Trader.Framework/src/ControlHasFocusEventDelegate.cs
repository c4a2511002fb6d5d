/*
 * Delegate signature following the standard sender-plus-EventArgs event pattern, carrying no extra
 * data.
 */
namespace Alvero.Trader.Framework
{
    using System;

    public delegate void ControlHasFocusEventDelegate(object sender, EventArgs e);
}
