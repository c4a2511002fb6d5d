// Stands in for Easychart.Finance.Win's mouse enums (MouseWheelMode, MouseZoomMode); the chart settings store them as ints, and their members come with the chart control that reads them.
namespace Easychart.Finance.Win
{
    public enum MouseWheelMode { }

    public enum MouseZoomMode { }
}
