// Stands in for Easychart.Finance's chart look enums (StockRenderType, MouseAction, LatestValueType, ScaleType, StickRenderType, ChartDragMode, ValueTextMode); the chart settings store them as ints.
namespace Easychart.Finance
{
    public enum StockRenderType { Bar, Line, Curve }

    public enum MouseAction { LeftDown, LeftDownSingleArea }

    public enum LatestValueType { ClosePrice }

    public enum ScaleType { OpenEnd }

    public enum StickRenderType { TransparentEmpty }

    public enum ChartDragMode { MouseWheel }

    public enum ValueTextMode { CompareStock }
}
