/*
 * Declares two callback signatures: one passes an indicator's formula, pane and line styling, the
 * other uses the sender-plus-EventArgs form.
 */
using System;
using System.Drawing;

namespace Alvero.Trader.UserControls.EasyChart
{
    public delegate void IndicatorFormEventDelegate(string formulabase, int pane,
                                            string linestyle, Color linecolor, int linewidth);

    public delegate void ParamEventDelegate(object sender, EventArgs e);
}
