using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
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
    /// <summary>One test a job of shared/JOBS.md.</summary>
    public class JobTests
    {
        /// <summary>
        /// The view must show all four layers of the document, feature and raster alike, in map
        /// order, and a change applied in the view must leave the document's map as it was.
        /// </summary>
        [Fact]
        public void OpeningShowsSimpleFeatureAndRasterLayersInMapOrderOnACopyOfTheMap()
        {
            IMap map = OpenMap();
            using (frm3DView view = Show(map, NewUser()))
            {
                IScene scene = Scene(view);
                // The scene holds layer names, while the layer box below lists aliases, and for
                // the raster, which has none, its name.
                Assert.Equal(new[] { "SCHOOL", "ROADS", "PARCEL", "影像" }, Names(scene));
                Assert.Equal(new object[] { "学校", "道路", "地块", "影像" }, Get<ComboBox>(view, "CmbLayersName").Items.Cast<object>());

                Get<ToolStripButton>(view, "ToolFeatColor").PerformClick();
                Get<NumericUpDown>(view, "NumSymbolSize").Value = 20;
                Get<Button>(view, "BtnApply").PerformClick();
                Assert.Equal(20, ((IMarkerSymbol)Symbol(scene.get_Layer(0))).Size);
                // The scene marker is 20 while the map's stays 8, so the view draws on a copy of
                // the map.
                Assert.Equal(8, ((IMarkerSymbol)Symbol(map.get_Layer(0))).Size);
            }
        }

        /// <summary>
        /// Cancel must restore the visibility the layers had when the view opened, not the state
        /// after the last Use.
        /// </summary>
        [Fact]
        public void LayerControlAppliesTheBoxesAndCancelPutsBackTheLoadTimeVisibility()
        {
            using (frm3DView view = Show(OpenMap(), NewUser()))
            {
                Get<ToolStripButton>(view, "ToolAddLayer").PerformClick();
                frmLayerList list = view.OwnedForms.OfType<frmLayerList>().Single();
                ListView boxes = Get<ListView>(list, "LstLayers");
                Assert.Equal(new[] { "学校", "道路", "地块", "影像" }, boxes.Items.Cast<ListViewItem>().Select(i => i.Text));

                // PARCEL is hidden at load, so unchecking the raster leaves only the first two
                // visible.
                boxes.Items[3].Checked = false;
                Get<Button>(list, "BtnUse").PerformClick();
                Assert.Equal(new[] { true, true, false, false }, Visibility(Scene(view)));

                boxes.Items[0].Checked = false;
                Get<Button>(list, "BtnCancel").PerformClick();
                // Back to the load-time state, although Use had already hidden the raster.
                Assert.Equal(new[] { true, true, false, true }, Visibility(Scene(view)));
                Assert.True(list.IsDisposed);
            }
        }

        [Fact]
        public void ClearViewHidesEveryLayerOnlyAfterTheConfirmation()
        {
            using (frm3DView view = Show(OpenMap(), NewUser()))
            {
                ToolStripButton clear = Get<ToolStripButton>(view, "toolClear");
                // Cancel on the confirmation must change nothing.
                Answer(DialogResult.Cancel, () => clear.PerformClick());
                Assert.Equal(new[] { true, true, false, true }, Visibility(Scene(view)));

                Answer(DialogResult.OK, () => clear.PerformClick());
                Assert.Equal(new[] { false, false, false, false }, Visibility(Scene(view)));
            }
        }

        /// <summary>
        /// The panel's settings are stored per user and must come back when the same user opens the
        /// view again.
        /// </summary>
        [Fact]
        public void SymbolSettingsApplyA3DMarkerThatComesBackForTheSameUser()
        {
            string user = NewUser();
            using (frm3DView view = Show(OpenMap(), user))
            {
                Get<ToolStripButton>(view, "ToolFeatColor").PerformClick();
                Assert.True(Get<Panel>(view, "pnlView").Visible);
                // Index 3 must give a cylinder marker.
                Get<ComboBox>(view, "CmbSymbols").SelectedIndex = 3;
                // The track value is tenths, so 4 gives a ResolutionQuality of 0.4.
                Get<TrackBar>(view, "tkResoult").Value = 4;
                Get<NumericUpDown>(view, "NumSymbolSize").Value = 12;
                // Blue as a Color is 0xFF0000 as an RGB, because red sits in the low byte.
                Get<Label>(view, "BtnColor").BackColor = Color.FromArgb(0, 0, 255);
                Answer(DialogResult.OK, () => Get<Button>(view, "BtnSetColor").PerformClick());
                Get<Button>(view, "BtnApply").PerformClick();

                ISimpleMarker3DSymbol symbol = (ISimpleMarker3DSymbol)Symbol(Scene(view).get_Layer(0));
                Assert.Equal(esriSimple3DMarkerStyle.esriS3DMSCylinder, symbol.Style);
                Assert.Equal(0.4, symbol.ResolutionQuality, 6);
                Assert.Equal(12, ((IMarkerSymbol)symbol).Size);
                Assert.Equal(0xFF0000, ((IMarkerSymbol)symbol).Color.RGB);
                // Choosing other layers must not alter the symbol already applied to SCHOOL.
                Get<ComboBox>(view, "CmbLayersName").SelectedIndex = 1;
                Get<ComboBox>(view, "CmbLayersName").SelectedIndex = 2;
                Assert.Equal(0xFF0000, ((IMarkerSymbol)Symbol(Scene(view).get_Layer(0))).Color.RGB);

                // With the raster chosen, applying must not write a symbol file for PARCEL.
                Get<ComboBox>(view, "CmbLayersName").SelectedIndex = 3;
                Get<Button>(view, "BtnApply").PerformClick();
                // The view keeps its symbol files in a folder named by the user ID followed by 3D,
                // under the base directory.
                Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory + user + "3D", "SymbolData", "PARCEL.dat")));

                IGeoFeatureLayer school = (IGeoFeatureLayer)Scene(view).get_Layer(0);
                // With a renderer that is not simple, Apply must answer with a message and leave
                // that renderer in place.
                school.Renderer = new ClassBreaksRenderer();
                Get<ComboBox>(view, "CmbLayersName").SelectedIndex = 0;
                Answer(DialogResult.OK, () => Get<Button>(view, "BtnApply").PerformClick());
                Assert.IsType<ClassBreaksRenderer>(school.Renderer);
                Get<Button>(view, "BtnClose").PerformClick();
                Assert.False(Get<Panel>(view, "pnlView").Visible);
            }
            // A second view for the same user must open with the panel as it was last applied.
            using (frm3DView view = Show(OpenMap(), user))
            {
                Assert.Equal(3, Get<ComboBox>(view, "CmbSymbols").SelectedIndex);
                Assert.Equal(4, Get<TrackBar>(view, "tkResoult").Value);
                Assert.Equal(12, Get<NumericUpDown>(view, "NumSymbolSize").Value);
                Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), Get<Label>(view, "BtnColor").BackColor.ToArgb());
            }
        }

        /// <summary>A renderer that is not a simple one, as a layer drawn by class breaks has.</summary>
        class ClassBreaksRenderer : IFeatureRenderer
        {
        }

        /// <summary>
        /// The picture is scaled by the smaller of the two margin-to-picture ratios and drawn at
        /// the margins' top-left corner.
        /// </summary>
        [Fact]
        public void PrintScalesThePictureIntoTheMarginsKeepingItsAspectRatio()
        {
            using (frm3DView view = Show(OpenMap(), NewUser()))
            {
                // For 1000x800 into 650x900, the scale is min(0.65, 1.125) = 0.65, which gives
                // 650x520.
                Assert.Equal(new Rectangle(10, 20, 650, 520), Printed(view, new Size(1000, 800)));
                // For 400x800, the scale is min(1.625, 1.125) = 1.125, so a small picture is
                // enlarged to 450x900.
                Assert.Equal(new Rectangle(10, 20, 450, 900), Printed(view, new Size(400, 800)));
            }
        }

        /// <summary>Prints a black picture of the given size on margins of 650x900 at (10, 20) and measures the black area.</summary>
        static Rectangle Printed(frm3DView view, Size picture)
        {
            Bitmap image = new Bitmap(picture.Width, picture.Height);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(Color.Black);
            // This relies on the private memoryImage field and printDoc_PrintPage method by name,
            // so renaming either breaks this helper.
            typeof(frm3DView).GetField("memoryImage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view, image);
            using (Bitmap page = new Bitmap(700, 1000))
            {
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(10, 20, 650, 900), new Rectangle(0, 0, 700, 1000), new PageSettings());
                    // The handler is invoked with a null sender, so it must not use it.
                    typeof(frm3DView).GetMethod("printDoc_PrintPage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, new object[] { null, e });
                }
                // Any pixel with red below 128 counts as picture; the bounds are inclusive, hence
                // the +1 in width and height.
                var black = from x in Enumerable.Range(0, page.Width) from y in Enumerable.Range(0, page.Height)
                            where page.GetPixel(x, y).R < 128 select new Point(x, y);
                int left = black.Min(p => p.X), top = black.Min(p => p.Y);
                return new Rectangle(left, top, black.Max(p => p.X) - left + 1, black.Max(p => p.Y) - top + 1);
            }
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            // No using here, because Exit itself must leave the window disposed.
            frm3DView view = Show(OpenMap(), NewUser());
            Get<ToolStripButton>(view, "toolExit").PerformClick();
            Assert.True(view.IsDisposed);
        }

        [Fact]
        public void LabelDialogListsTheLayersByNameAndFlattensOnlyTheChosenPosition()
        {
            using (frm3DView view = Show(OpenMap(), NewUser()))
            using (frmMarkText dialog = new frmMarkText())
            {
                // The label tool starts disabled, so the dialog is opened directly with the scene
                // set.
                Assert.False(Get<ToolStripButton>(view, "ToolMark").Enabled);
                dialog.setScene = Scene(view);
                dialog.Show(view);
                ComboBox layers = Get<ComboBox>(dialog, "CmbLayersName");
                // Unlike the view's layer box, this dialog lists Name, not AliasName, and starts
                // on the first layer.
                Assert.Equal(new object[] { "SCHOOL", "ROADS", "PARCEL", "影像" }, layers.Items.Cast<object>());
                Assert.Equal(0, layers.SelectedIndex);

                Button[] positions = { Get<Button>(dialog, "BtnUp"), Get<Button>(dialog, "BtnCenter"), Get<Button>(dialog, "btnButtom") };
                foreach (Button chosen in positions)
                {
                    chosen.PerformClick();
                    // Exactly one position button is flat at a time: the last one clicked.
                    Assert.Equal(positions.Select(b => b == chosen ? FlatStyle.Flat : FlatStyle.Standard), positions.Select(b => b.FlatStyle));
                }
            }
        }

        [Fact]
        public void RenderAndLabelSaveAndLoadAMapsStylesThroughTheUsersFiles()
        {
            string user = NewUser(), other = NewUser();
            // RenderAndLabel works under the base directory plus the user ID, without the 3D
            // suffix the view uses.
            string folder = AppDomain.CurrentDomain.BaseDirectory + user;
            new RenderAndLabel().SaveAllRenderAndLabelToFile(OpenMap(), user);
            Assert.True(File.Exists(Path.Combine(folder, "SymbolData", "ROADS.dat")));
            // ROADS's label file is replaced by SCHOOL's, so the labels loaded next for ROADS are
            // SCHOOL's.
            File.Copy(Path.Combine(folder, "LabelData", "Lab_SCHOOL.dat"), Path.Combine(folder, "LabelData", "Lab_ROADS.dat"), true);

            IMap map = OpenMap();
            ILineSymbol roads = (ILineSymbol)Symbol(map.get_Layer(1));
            roads.Width = 9;
            new RenderAndLabel().LoadAllRenderAndLabelFromFile(map, user);
            // Loading puts the saved width 2 back over the width 9 set in memory.
            Assert.Equal(2, ((ILineSymbol)Symbol(map.get_Layer(1))).Width);

            // An empty symbol file must not fail the load; PARCEL keeps its green fill, 65280 =
            // 0x00FF00.
            File.WriteAllText(Path.Combine(folder, "SymbolData", "PARCEL.dat"), "");
            new RenderAndLabel().LoadAllRenderAndLabelFromFile(map, user);
            Assert.Equal(65280, ((IFillSymbol)Symbol(map.get_Layer(2))).Color.RGB);

            // Saving after that load writes SCHOOL's label text for ROADS, which shows that the
            // loaded labels were applied.
            new RenderAndLabel().SaveAllRenderAndLabelToFile(map, other);
            Assert.Equal(File.ReadAllText(Path.Combine(folder, "LabelData", "Lab_SCHOOL.dat")),
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory + other, "LabelData", "Lab_ROADS.dat")));
        }
    }
}
