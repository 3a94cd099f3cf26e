/*
 * Declares a source of a helper panel, alongside the main plot panel.
 */
using BlockGraphCtls;

namespace DataTypes
{
    public interface IPlotHelperData
    {
        PanelData GetHelperPanel();
    }

}
