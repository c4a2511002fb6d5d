// Stands in for Easychart.Finance's chart look enums (StockRenderType, MouseAction, LatestValueType, ScaleType, StickRenderType); the chart settings store them as ints, and their members come with the chart control that reads them.
namespace Easychart.Finance
{
    public enum StockRenderType { }

    public enum MouseAction { }

    public enum LatestValueType { }

    public enum ScaleType { }

    public enum StickRenderType { }
}
