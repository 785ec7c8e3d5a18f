/*
 * Drives frm3DView through its private controls, using the Window helpers, and checks four things:
 * the symbol panel's choices for each layer, the trackbar and size values the panel shows, what
 * Apply writes into the renderers of the scene's layers, and that loading saved styles for a new
 * user ID leaves a layer's renderer in place. Every test reads sample-map.xml anew and takes its
 * own user ID from NewUser.
 */
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using IXVOTEC.MSRP.TDV;
using Xunit;
using static TDV.Tests.Window;

namespace TDV.Tests
{
    /// <summary>The rules and error paths that the symbol panel and the saved styles rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void PanelShowsEachShapesTabSymbolsAndResolution()
        {
            using (frm3DView view = Show(OpenMap(), NewUser()))
            {
                ComboBox layers = Get<ComboBox>(view, "CmbLayersName"), symbols = Get<ComboBox>(view, "CmbSymbols");
                TabControl tabs = Get<TabControl>(view, "tabCtrl");
                TrackBar resolution = Get<TrackBar>(view, "tkResoult");
                Get<ToolStripButton>(view, "ToolFeatColor").PerformClick();

                Assert.Same(Get<TabPage>(view, "tabP1"), tabs.SelectedTab);
                // Assert.Equal enumerates the lazy Select, so each SelectedIndex is set in turn
                // and Enabled is read after the panel has reacted to that choice.
                Assert.Equal(new[] { false, false, true, true, false, true }, Enumerable.Range(0, 6).Select(i => { symbols.SelectedIndex = i; return resolution.Enabled; }));

                layers.SelectedIndex = 1;
                Assert.Same(Get<TabPage>(view, "tabP1"), tabs.SelectedTab);
                Assert.Equal(new[] { true, false, false }, Enumerable.Range(0, 3).Select(i => { symbols.SelectedIndex = i; return resolution.Enabled; }));

                // Layers 2 and 3 both list only the single fill entry, and choosing layer 2
                // switches the panel to the second tab.
                layers.SelectedIndex = 2;
                Assert.Same(Get<TabPage>(view, "tabP2"), tabs.SelectedTab);
                Assert.Equal(new object[] { "实体颜色区域" }, symbols.Items.Cast<object>());

                layers.SelectedIndex = 3;
                Assert.Equal(new object[] { "实体颜色区域" }, symbols.Items.Cast<object>());
            }
        }

        [Fact]
        public void A2DLineIsShownAsATubeAtFullResolution()
        {
            using (frm3DView view = Show(OpenMap(), NewUser()))
            {
                Get<ComboBox>(view, "CmbLayersName").SelectedIndex = 1;
                Assert.Equal(0, Get<ComboBox>(view, "CmbSymbols").SelectedIndex);
                Assert.True(Get<TrackBar>(view, "tkResoult").Enabled);
                Assert.Equal(10, Get<TrackBar>(view, "tkResoult").Value);
                Assert.Equal(2, Get<NumericUpDown>(view, "NumSymbolSize").Value);
            }
        }

        [Fact]
        public void AnOutlineNarrowerThanOneIsShownAsOne()
        {
            using (frm3DView view = Show(OpenMap(), NewUser()))
            {
                Get<ComboBox>(view, "CmbLayersName").SelectedIndex = 2;
                Assert.Equal(1, Get<NumericUpDown>(view, "numOutWidth").Value);
            }
        }

        [Fact]
        public void ApplyBuildsA3DLineAndASolidFillWithItsOutline()
        {
            using (frm3DView view = Show(OpenMap(), NewUser()))
            {
                ComboBox layers = Get<ComboBox>(view, "CmbLayersName");
                Get<ToolStripButton>(view, "ToolFeatColor").PerformClick();
                layers.SelectedIndex = 1;
                Get<ComboBox>(view, "CmbSymbols").SelectedIndex = 1;
                Get<NumericUpDown>(view, "NumSymbolSize").Value = 5;
                Get<Button>(view, "BtnApply").PerformClick();
                // Symbol reads the scene's layer at the same index as the combo entry, so this
                // test expects the two orders to match.
                ISymbol line = Symbol(Scene(view).get_Layer(1));
                Assert.Equal(esriSimple3DLineStyle.esriS3DLSStrip, ((ISimpleLine3DSymbol)line).Style);
                Assert.Equal(5, ((ILineSymbol)line).Width);
                // 8421504 is red, green and blue of 128 each in RgbColorClass's packing, with red
                // in the low byte.
                Assert.Equal(8421504, ((ILineSymbol)line).Color.RGB);

                layers.SelectedIndex = 2;
                Get<NumericUpDown>(view, "numOutWidth").Value = 3;
                Get<Button>(view, "BtnApply").PerformClick();
                ISimpleFillSymbol fill = (ISimpleFillSymbol)Symbol(Scene(view).get_Layer(2));
                // 65280 is green 255 with red and blue 0; the outline's RGB of 0 is black.
                Assert.Equal(65280, fill.Color.RGB);
                Assert.Equal(3, fill.Outline.Width);
                Assert.Equal(0, fill.Outline.Color.RGB);
            }
        }

        [Fact]
        public void ALayerWithNoSavedFileKeepsItsRenderer()
        {
            IMap map = OpenMap();
            // The renderer is taken before loading so that the same object can be compared
            // afterwards.
            IFeatureRenderer renderer = ((IGeoFeatureLayer)map.get_Layer(1)).Renderer;
            new RenderAndLabel().LoadAllRenderAndLabelFromFile(map, NewUser());
            // Assert.Same needs the very same renderer object, so even an equal copy put in its
            // place would fail.
            Assert.Same(renderer, ((IGeoFeatureLayer)map.get_Layer(1)).Renderer);
        }
    }
}
