// Stand-in for ArcGIS Engine's ToolbarControl, the command bar: it holds no commands.
using System.ComponentModel;
using System.Windows.Forms;

namespace ESRI.ArcGIS.ToolbarControl
{
    public class AxToolbarControl : Control, ISupportInitialize
    {
        /// <summary>Kept as the designer sets it; the stand-in has no saved control state to use.</summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
