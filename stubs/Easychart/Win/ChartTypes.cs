// Stands in for Easychart.Finance.Win's mouse and grid enums (MouseWheelMode, MouseZoomMode, ShowLineMode, ZoomCenterPosition); the chart settings store them as ints.
namespace Easychart.Finance.Win
{
    public enum MouseWheelMode { CreateChartSpace }

    public enum MouseZoomMode { SameSize }

    public enum ShowLineMode { OnChart }

    public enum ZoomCenterPosition { DefSpaceStart }
}
