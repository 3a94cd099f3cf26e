/*
 * Declares plot data that supplies a panel and bounds and updates X and Y axes.
 */
using BlockGraphCtls;

namespace DataTypes
{
    public interface IPlotData
    {
        PanelData GetPanel();
        GraphBounds GetBounds();
        void UpdateAxes(BlockGraphCtls.Axis XAxis, BlockGraphCtls.Axis YAxis, GraphBounds Bounds);
    }
}
