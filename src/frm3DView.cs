/*
 * Shows a copy of a 2D map in a 3D scene. A toolbar offers layer control, clearing, background
 * color, text marks, image export and printing, and a floating panel restyles one layer at a time.
 * The constructor copies the incoming map through IObjectCopy. It reads saved renderers and labels
 * into that copy under the user ID plus "3D", then adds its simple feature layers and raster
 * layers to the scene. On Load the layer combo is filled from the scene. Choosing a layer reads
 * its symbol into the panel controls, m_RgbColor and the shape-type fields. Apply builds a new
 * symbol from those controls, puts it in the layer's simple renderer, saves it under the same key
 * and redraws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.SceneControl;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;

namespace IXVOTEC.MSRP.TDV
{
    /// <summary>
    /// The panel's state is kept in m_index, m_LayerShapeType, m_FeatureLyr and m_RgbColor.
    /// InitLayersInfo has to run for the selected layer before ApplyToSymbol can act on it.
    /// </summary>
    public class frm3DView : Form
    {

        public frm3DView(ESRI.ArcGIS.Carto.IMap pMap,string logonUserID)
        {
            // Creates ME3DScene and the other controls; LoadLayer adds layers to ME3DScene, so
            // this has to come first.
            InitializeComponent();
            // LoadLayer builds its storage key from this ID, so it is set before LoadLayer runs.
            m_LogonUserID = logonUserID;
            ESRI.ArcGIS.esriSystem.IObjectCopy pObjectCopy = new ESRI.ArcGIS.esriSystem.ObjectCopyClass();
            // The scene gets layers from this copy, so restyling here works on the copy rather
            // than on the map object passed in.
            object objCopy = pObjectCopy.Copy(pMap);
            LoadLayer((ESRI.ArcGIS.Carto.IMap)objCopy);
        }

        private void FormMsrp3DView_Load(object sender, EventArgs e)
        {
            // Runs after the constructor has filled the scene, so the combo lists the scene's
            // layers in scene order and each combo index equals a get_Layer index.
            ReadLayerName();

            // The symbol panel stays hidden and behind the scene until ToolFeatColor_Click shows
            // it.
            pnlView.Visible = false;
            pnlView.SendToBack();
        }
        //加载图层
        /// <summary>
        /// 加载矢量要素图层和影像图层
        /// </summary>
        /// <param name="pMap"></param>
        private void LoadLayer(ESRI.ArcGIS.Carto.IMap pMap)
        {
            try
            {
                RenderAndLabel tRenderAndLabel = new RenderAndLabel();
                // The key is the user ID plus "3D", so user "u1" gives "u13D". It is read into the
                // copied map before any layer reaches the scene, and Save3DSymbol writes under the
                // same key.
                tRenderAndLabel.LoadAllRenderAndLabelFromFile(pMap, m_LogonUserID + "3D");

                ILayer pLayer = null;
                IFeatureLayer pFLayer = null;
                //获取数据
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    pLayer = pMap.get_Layer(i);
                    // Layers that are neither feature nor raster layers, such as group layers,
                    // fail both tests and are not added.
                    if (pLayer is IFeatureLayer)//类型判断
                    {
                        pFLayer = (IFeatureLayer)pLayer;
                        // Feature layers whose class is not of the simple feature type are
                        // skipped.
                        if (pFLayer.FeatureClass.FeatureType == ESRI.ArcGIS.Geodatabase.esriFeatureType.esriFTSimple)
                            ME3DScene.Scene.AddLayer(pLayer, false);
                    }
                    else if (pLayer is IRasterLayer)
                    {//影像层级
                        ME3DScene.Scene.AddLayer(pLayer, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop; layers added before it stay in the scene.
                MessageBox.Show("在加载到图层到三维场景中发生错误:" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //设置SceneControl大小
        private void SizedSceneCtl(Control SceneCtl)
        {
            int ToolBarHeight = ME3DToolbar.Height + STdToolbar.Height;
            SceneCtl.Height = this.Height - (int)(1.5 * ToolBarHeight);
        }

        private void FormMsrp3DView_Resize(object sender, EventArgs e)
        {
        }

        //显示图层
        private void ToolAddLayer_Click(object sender, EventArgs e)
        {
            frmLayerList frmlist = new frmLayerList();
            // The layer list window is given the live scene, so its changes act on this view
            // directly.
            frmlist.inScene = ME3DScene.Scene;
            frmlist.Show(this);
        }

        //退出
        private void toolExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //清空视图
        private void toolClear_Click(object sender, EventArgs e)
        {
            // Clearing only hides layers. They stay in the scene and in the panel's combo, so
            // indices stay valid and the layers can be shown again.
            DialogResult dr = MessageBox.Show("现在的操作是清空当前视图上的所有图层,\n请【确定】你的操作.",
                                         "操作提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (dr == DialogResult.OK)
            {
                for (int i = 0; i <= ME3DScene.Scene.LayerCount - 1; i++)
                {
                    ME3DScene.Scene.get_Layer(i).Visible = false;
                }
                // Changing Visible alone does not repaint; the viewers must be refreshed.
                ME3DScene.Scene.SceneGraph.RefreshViewers();
            }
        }

        //设置三维场景的背景颜色
        private void ToolBackColor_Click(object sender, EventArgs e)
        {
            // Seeds the dialog with the current background. The dialog result is not checked, and
            // the scene takes whatever ColorDia.Color holds after it closes.
            ColorDia.Color = ME3DScene.BackColor;
            ColorDia.ShowDialog(this);
            ME3DScene.BackColor = ColorDia.Color;
        }

        //设置要素的颜色
        private void ToolFeatColor_Click(object sender, EventArgs e)
        {
            // Shows the panel over the scene. Its layer list is the one filled by ReadLayerName on
            // Load.
            pnlView.Visible = true;
            pnlView.BringToFront();
        }
        //刷新
        private void RefreshViewer()
        {
        }
        //读取图层名
        private void ReadLayerName()
        {
            // Clearing and adding items can raise SelectedIndexChanged. Keeping m_isInit false
            // makes those events only record m_index and skip InitLayersInfo.
            m_isInit = false;
            CmbLayersName.Items.Clear();

            ILayer pLayer;
            IFeatureLayer pFeatureLayer;
            for (int i = 0; i <= (ME3DScene.Scene.LayerCount - 1); i++)
            {
                pLayer = ME3DScene.Scene.get_Layer(i);
                pFeatureLayer = pLayer as IFeatureLayer;
                // Feature layers are listed by class alias and other layers by layer name. The
                // combo index, not the text, is later used as m_index.
                CmbLayersName.Items.Add(pFeatureLayer != null ? pFeatureLayer.FeatureClass.AliasName : pLayer.Name);
            }
            m_isInit = true;
            if (CmbLayersName.Items.Count > 0)
                CmbLayersName.Text = CmbLayersName.Items[0].ToString();
            CmbLayersName.Refresh();

        }
        /// <summary>
        /// ApplyToSymbol casts the selected index straight to esriSimple3DLineStyle, and
        /// GetLineLyrInfo maps styles back to the same positions. The item order has to stay in
        /// step with both.
        /// </summary>
        private void Load3DLineSymbol()
        {
            CmbSymbols.Items.Clear();
            CmbSymbols.Items.Add("圆管状");
            CmbSymbols.Items.Add("条带状");
            CmbSymbols.Items.Add("墙壁型");
            // Selecting the first item raises CmbSymbols_SelectedIndexChanged. m_LayerShapeType is
            // already set by then, so the trackbar is enabled or disabled for the right shape.
            CmbSymbols.Text = CmbSymbols.Items[0].ToString();
        }
        /// <summary>
        /// Positions 0 to 5 are cast to esriSimple3DMarkerStyle in ApplyToSymbol and produced in
        /// the same order by GetPointLyrInfo.
        /// </summary>
        private void Load3DPointSymbol()
        {
            CmbSymbols.Items.Clear();
            CmbSymbols.Items.Add("四面体型");
            CmbSymbols.Items.Add("四方型");
            CmbSymbols.Items.Add("圆锥型");
            CmbSymbols.Items.Add("圆柱型");
            CmbSymbols.Items.Add("菱型");
            CmbSymbols.Items.Add("圆球型");
            CmbSymbols.Text = CmbSymbols.Items[0].ToString();
        }
        /// <summary>
        /// The single entry is index 0, which ApplyToSymbol turns into a solid fill.
        /// </summary>
        private void Load3DPolygonSymbol()
        {
            CmbSymbols.Items.Clear();
            CmbSymbols.Items.Add("实体颜色区域");
            CmbSymbols.Text = CmbSymbols.Items[0].ToString();
        }
        private void SetSymbolColor()
        {
            // Edits the point or line color. The chosen color is copied channel by channel into
            // m_RgbColor, which ApplyToSymbol reads.
            ColorDia.Color = BtnColor.BackColor;
            ColorDia.ShowDialog(this);
            BtnColor.BackColor = ColorDia.Color;
            // m_RgbColor is also written by btnInColor_Click and GetXxxLyrInfo, so Apply uses
            // whichever of these set it last.
            m_RgbColor.Red = BtnColor.BackColor.R;
            m_RgbColor.Blue = BtnColor.BackColor.B;
            m_RgbColor.Green = BtnColor.BackColor.G;
        }

        private void ApplyToSymbol()
        {
            // The value comes from InitLayersInfo: 1 point, 2 polyline, 3 polygon. With 0, nothing
            // is built or saved.
            if (m_LayerShapeType == 1)
            {
                ISimpleMarker3DSymbol pSimpleMarker3DSymbol = new SimpleMarker3DSymbolClass();
                // The combo index becomes the enum value, so index 2 gives the third marker style.
                pSimpleMarker3DSymbol.Style = (esriSimple3DMarkerStyle)CmbSymbols.SelectedIndex;
                if (tkResoult.Enabled == true)
                    pSimpleMarker3DSymbol.ResolutionQuality = tkResoult.Value * 0.1;
                IMarkerSymbol pMarkerSymbol = pSimpleMarker3DSymbol as IMarkerSymbol;
                pMarkerSymbol.Color = m_RgbColor;

                // NumSymbolSize has a minimum of 1, so the size is never below 1.
                pMarkerSymbol.Size = (double)NumSymbolSize.Value;
                // The renderer is updated and saved before the scene is invalidated, so the redraw
                // picks up the new symbol.
                Save3DSymbol(pMarkerSymbol as ISymbol);
                // Marks the layer at m_index for redraw; RefreshViewers then repaints.
                ME3DScene.Scene.SceneGraph.Invalidate(ME3DScene.Scene.get_Layer(m_index), true, true);
                ME3DScene.Scene.SceneGraph.RefreshViewers();
            }
            else if (m_LayerShapeType == 2)
            {
                try
                {
                    ISimpleLine3DSymbol pSimpleLine3DSymbol = new SimpleLine3DSymbolClass();
                    pSimpleLine3DSymbol.Style = (esriSimple3DLineStyle)CmbSymbols.SelectedIndex;
                    if (tkResoult.Enabled == true)
                        pSimpleLine3DSymbol.ResolutionQuality = tkResoult.Value * 0.1;
                    ILineSymbol pLineSymbol = pSimpleLine3DSymbol as ILineSymbol;
                    pLineSymbol.Color = m_RgbColor;

                    pLineSymbol.Width = (double)NumSymbolSize.Value;
                    Save3DSymbol(pLineSymbol as ISymbol);
                    ME3DScene.Scene.SceneGraph.Invalidate(ME3DScene.Scene.get_Layer(m_index), true, true);
                    ME3DScene.Scene.SceneGraph.RefreshViewers();
                }
                catch (System.Exception Er)
                {
                    // Only this branch catches its own errors. Errors in the point and polygon
                    // branches reach BtnApply_Click's handler.
                    MessageBox.Show(Er.ToString());
                }
            }
            else if (m_LayerShapeType == 3)
            {
                ESRI.ArcGIS.Display.IFillSymbol pFillSymbol = null;
                // A new fill symbol is built for each Apply, using m_RgbColor for the fill.
                if (CmbSymbols.SelectedIndex == 0)
                {
                    ESRI.ArcGIS.Display.ISimpleFillSymbol pSimpFillSymbol = new ESRI.ArcGIS.Display.SimpleFillSymbolClass();
                    pSimpFillSymbol.Color = m_RgbColor;
                    pSimpFillSymbol.Style = ESRI.ArcGIS.Display.esriSimpleFillStyle.esriSFSSolid;
                    pFillSymbol = pSimpFillSymbol;
                }
                else if (CmbSymbols.SelectedIndex == 1)
                {
                    ESRI.ArcGIS.Display.IPictureFillSymbol pPicFillSymbol = new ESRI.ArcGIS.Display.PictureFillSymbolClass();
                    pPicFillSymbol.Color = m_RgbColor;
                    pFillSymbol = pPicFillSymbol;
                }
                if (pFillSymbol != null)
                {
                    // The outline is built from the OutColor swatch and numOutWidth at Apply time;
                    // neither value is cached in a field.
                    ISimpleLineSymbol pLineSym = new SimpleLineSymbolClass();
                    IRgbColor LineRGBColor = new RgbColorClass();
                    LineRGBColor.Red = OutColor.BackColor.R;
                    LineRGBColor.Green = OutColor.BackColor.G;
                    LineRGBColor.Blue = OutColor.BackColor.B;
                    pLineSym.Color = LineRGBColor;
                    pLineSym.Width = (double)numOutWidth.Value;
                    pLineSym.Style = esriSimpleLineStyle.esriSLSSolid;
                    pFillSymbol.Outline = pLineSym;
                    Save3DSymbol(pFillSymbol as ISymbol);
                    ME3DScene.Scene.SceneGraph.Invalidate(ME3DScene.Scene.get_Layer(m_index), true, true);
                    ME3DScene.Scene.SceneGraph.RefreshViewers();
                }
            }
        }
        /// <summary>
        /// Writes the symbol into the selected layer's existing renderer. The layer must implement
        /// IGeoFeatureLayer and have an ISimpleRenderer; otherwise the cast throws and the caller's
        /// catch shows the error.
        /// </summary>
        private void Save3DSymbol(ISymbol p3DSymbol)
        {
            IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)m_FeatureLyr;
            ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)pGeoFeatureLayer.Renderer;
            pSimpleRenderer.Symbol = p3DSymbol;
            pGeoFeatureLayer.Renderer = (IFeatureRenderer)pSimpleRenderer;
            RenderAndLabel tRenderAndLabel = new RenderAndLabel();
            // Same key as the one read in LoadLayer, so the symbol is restored the next time this
            // user opens the view.
            tRenderAndLabel.SaveRenderToFile(pGeoFeatureLayer, m_LogonUserID + "3D");
        }

        /// <summary>
        /// Reads the layer at m_index into the panel. A raster layer fails the IFeatureLayer cast,
        /// and the empty catch leaves the panel unchanged, with m_LayerShapeType at 0 so that
        /// Apply changes no layer.
        /// </summary>
        private void InitLayersInfo()
        {
            try
            {
                // Reset before the cast so a failed cast or an early return leaves no stale shape
                // type from the previous layer.
                m_LayerShapeType = 0;
                m_FeatureLyr = (IFeatureLayer)ME3DScene.Scene.get_Layer(m_index);
                if (m_FeatureLyr.FeatureClass.FeatureType != esriFeatureType.esriFTSimple)
                { return; }
                // Shape types other than point, polyline and polygon leave m_LayerShapeType at 0.
                if (m_FeatureLyr.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                { m_LayerShapeType = 1; }
                if (m_FeatureLyr.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                { m_LayerShapeType = 2; }
                if (m_FeatureLyr.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                { m_LayerShapeType = 3; }
                if (m_LayerShapeType == 1)
                {
                    // Points and lines use tabP1 (size, color, resolution) and polygons use tabP2
                    // (outline and fill).
                    tabCtrl.SelectedTab = tabP1;
                    // The symbol list is filled before GetXxxLyrInfo sets
                    // CmbSymbols.SelectedIndex, which needs the items to exist.
                    Load3DPointSymbol();
                    GetPointLyrInfo(m_FeatureLyr);
                }
                if (m_LayerShapeType == 2)
                {
                    tabCtrl.SelectedTab = tabP1;
                    Load3DLineSymbol();
                    GetLineLyrInfo(m_FeatureLyr);
                }
                if (m_LayerShapeType == 3)
                {
                    tabCtrl.SelectedTab = tabP2;
                    Load3DPolygonSymbol();
                    GetPolygonLyrInfo(m_FeatureLyr);
                }
            }
            catch (Exception)
            { }
        }

        private void GetPointLyrInfo(IFeatureLayer GetFeatureLyr)
        {
            IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)GetFeatureLyr;
            // Assumes a simple renderer whose symbol is a marker symbol; other renderers throw
            // here and InitLayersInfo's catch stops the read.
            ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)pGeoFeatureLayer.Renderer;
            IMarkerSymbol pMarkerSymbol = (IMarkerSymbol)pSimpleRenderer.Symbol;
            // Copies the packed RGB value so Red, Green and Blue can be read back for the swatch.
            m_RgbColor.RGB = pMarkerSymbol.Color.RGB;
            BtnColor.BackColor = Color.FromArgb(m_RgbColor.Red, m_RgbColor.Green, m_RgbColor.Blue);
            if (pMarkerSymbol is ISimpleMarker3DSymbol)
            {
                ISimpleMarker3DSymbol pSimpleMarker3DSymbol = (ISimpleMarker3DSymbol)pMarkerSymbol;
                if (pSimpleMarker3DSymbol.Style == esriSimple3DMarkerStyle.esriS3DMSTetra)
                {
                    m_SymbolShapeType = 0;
                }
                else if (pSimpleMarker3DSymbol.Style == esriSimple3DMarkerStyle.esriS3DMSCube)
                {
                    m_SymbolShapeType = 1;
                }
                else if (pSimpleMarker3DSymbol.Style == esriSimple3DMarkerStyle.esriS3DMSCone)
                {
                    // Resolution is scaled by 10 and rounded, so 0.66 shows as 7. A value above
                    // 1.0 would exceed the trackbar's 0 to 10 range and throw. Only cone, cylinder
                    // and sphere read resolution, matching the styles that
                    // CmbSymbols_SelectedIndexChanged enables.
                    tkResoult.Value = (int)Math.Round(pSimpleMarker3DSymbol.ResolutionQuality * 10);
                    m_SymbolShapeType = 2;
                }
                else if (pSimpleMarker3DSymbol.Style == esriSimple3DMarkerStyle.esriS3DMSCylinder)
                {
                    tkResoult.Value = (int)Math.Round(pSimpleMarker3DSymbol.ResolutionQuality * 10);
                    m_SymbolShapeType = 3;
                }
                else if (pSimpleMarker3DSymbol.Style == esriSimple3DMarkerStyle.esriS3DMSDiamond)
                {
                    m_SymbolShapeType = 4;
                }
                else if (pSimpleMarker3DSymbol.Style == esriSimple3DMarkerStyle.esriS3DMSSphere)
                {
                    tkResoult.Value = (int)Math.Round(pSimpleMarker3DSymbol.ResolutionQuality * 10);
                    m_SymbolShapeType = 5;
                }
                // Raises CmbSymbols_SelectedIndexChanged, which sets whether the trackbar is
                // enabled. An unmatched style keeps the previous m_SymbolShapeType.
                CmbSymbols.SelectedIndex = m_SymbolShapeType;
                NumSymbolSize.Value = (decimal)pMarkerSymbol.Size;
            }
            else
            {
                // A marker that is not a 3D marker is shown as the first 3D style. Apply then
                // replaces it with a 3D marker of that style.
                m_SymbolShapeType = 0;
                CmbSymbols.SelectedIndex = m_SymbolShapeType;
                NumSymbolSize.Value = (decimal)pMarkerSymbol.Size;
            }
        }
        private void GetLineLyrInfo(IFeatureLayer GetFeatureLyr)
        {
            IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)GetFeatureLyr;
            ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)pGeoFeatureLayer.Renderer;
            ILineSymbol pLineSymbol = (ILineSymbol)pSimpleRenderer.Symbol;
            m_RgbColor.RGB = pLineSymbol.Color.RGB;
            BtnColor.BackColor = Color.FromArgb(m_RgbColor.Red, m_RgbColor.Green, m_RgbColor.Blue);
            if (pLineSymbol is ISimpleLine3DSymbol)
            {
                ISimpleLine3DSymbol pSimpleLine3DSymbol = (ISimpleLine3DSymbol)pLineSymbol;
                if (pSimpleLine3DSymbol.Style == esriSimple3DLineStyle.esriS3DLSTube)
                {
                    // Tube is the only line style that reads and shows resolution.
                    tkResoult.Value = (int)Math.Round(pSimpleLine3DSymbol.ResolutionQuality * 10);
                    m_SymbolShapeType = 0;
                }
                else if (pSimpleLine3DSymbol.Style == esriSimple3DLineStyle.esriS3DLSStrip)
                {
                    m_SymbolShapeType = 1;
                }
                else if (pSimpleLine3DSymbol.Style == esriSimple3DLineStyle.esriS3DLSWall)
                {
                    m_SymbolShapeType = 2;
                }
                CmbSymbols.SelectedIndex = m_SymbolShapeType;
                // Widths under 1 are raised to 1 because NumSymbolSize's minimum is 1; width 0.5
                // shows as 1.
                NumSymbolSize.Value = (decimal)Math.Max(1, pLineSymbol.Width);
            }
            else
            {
                m_SymbolShapeType = 0;
                CmbSymbols.SelectedIndex = m_SymbolShapeType;
                // A line that is not a 3D line defaults to tube at trackbar value 10, which Apply
                // turns into resolution 1.0.
                tkResoult.Enabled = true;
                tkResoult.Value = 10;
                NumSymbolSize.Value = (decimal)Math.Max(1, pLineSymbol.Width);
            }
        }
        private void GetPolygonLyrInfo(IFeatureLayer GetFeatureLyr)
        {
            IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)GetFeatureLyr;
            ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)pGeoFeatureLayer.Renderer;
            IFillSymbol pFillSymbol = (IFillSymbol)pSimpleRenderer.Symbol;
            // The fill color goes into m_RgbColor, so Apply keeps it unless btnInColor_Click
            // changes it.
            m_RgbColor.RGB = pFillSymbol.Color.RGB;
            InColor.BackColor = Color.FromArgb(m_RgbColor.Red, m_RgbColor.Green, m_RgbColor.Blue);
            ILineSymbol pOutLineSymbol;
            IRgbColor pOutSymbolRGBColor;
            // The picture button is shown only for picture fills; other fill types keep its
            // current visibility.
            if (pFillSymbol is ISimpleFillSymbol)
            {
                btnInPic.Visible = false;
            }
            else if (pFillSymbol is IPictureFillSymbol)
            {
                btnInPic.Visible = true;
            }
            pOutLineSymbol = pFillSymbol.Outline;
            pOutSymbolRGBColor = new RgbColorClass();
            pOutSymbolRGBColor.RGB = pOutLineSymbol.Color.RGB;
            OutColor.BackColor = Color.FromArgb(pOutSymbolRGBColor.Red, pOutSymbolRGBColor.Green, pOutSymbolRGBColor.Blue);
            // Starts at the minimum of 1 so outlines that are not simple lines still show a valid
            // width. Simple outlines under 1 are raised to 1.
            numOutWidth.Value = 1;
            if (pOutLineSymbol is ISimpleLineSymbol)
            {
                if (pOutLineSymbol.Width < 1)
                    numOutWidth.Value = 1;
                else
                    numOutWidth.Value = (decimal)pOutLineSymbol.Width;
            }
        }
        private void Print()
        {
            //获得当前scene的图形
            //将图形保存到.\\images\\Temp.bmp中
            string PictureImageFile = ".\\images\\Temp.bmp";
            // The screenshot is written to a path relative to the current directory and then
            // loaded. The bitmap holds the file until it is disposed below.
            ME3DScene.SceneViewer.GetScreenShot(esri3DOutputImageType.esriBMPImage, PictureImageFile);
            memoryImage = new Bitmap(PictureImageFile);//从图片文件中新建一个Bitmap
                                                       //设置并打开打印设置对话框
            PageSetupDialog pageSetupDialog1 = new PageSetupDialog();
            System.Drawing.Printing.PrintDocument printDoc = new System.Drawing.Printing.PrintDocument();
            // printDoc_PrintPage draws memoryImage, so the bitmap has to exist before the preview
            // opens and is disposed only after the preview closes.
            printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
            PrintPreviewDialog printPreviewDialog1 = new PrintPreviewDialog();
            printPreviewDialog1.Document = printDoc;
            // Page setup and preview share one document, so margins chosen in setup reach the
            // PrintPage event.
            pageSetupDialog1.Document = printDoc;
            pageSetupDialog1.ShowDialog(this);
            // The preview raises PrintPage to render pages, and printing from the preview goes
            // through the same handler.
            printPreviewDialog1.ShowDialog(this);
            if (memoryImage != null)
            {
                memoryImage.Dispose();
                memoryImage = null;
            }
            printPreviewDialog1.Dispose();
            pageSetupDialog1.Dispose();
            printDoc.Dispose();
        }
        private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            //原点坐标
            int x = e.MarginBounds.X;
            int y = e.MarginBounds.Y;

            //调整比例
            int width = memoryImage.Width;
            int height = memoryImage.Height;
            // Fits the image inside the margins at its aspect ratio. For an 800x600 image in
            // 650x900 margins, 800/650 > 600/900, so width is 650 and height is 600*650/800 = 487
            // by integer division.
            if ((double)width / e.MarginBounds.Width > (double)height / e.MarginBounds.Height)
            {
                width = e.MarginBounds.Width;
                height = memoryImage.Height * e.MarginBounds.Width / memoryImage.Width;
            }
            else
            {
                height = e.MarginBounds.Height;
                width = memoryImage.Width * e.MarginBounds.Height / memoryImage.Height;
            }
            // Anchored at the top-left margin corner, so extra space is left on the right or
            // bottom.
            Rectangle destRect = new Rectangle(x, y, width, height);
            //用e.Graphics调用DrawImage方法进行绘制
            e.Graphics.DrawImage(
                memoryImage,                               //Image
                destRect,                                  //Rectangle destRect
                0,                                         //int srcX
                0,                                         //int srcY 
                memoryImage.Width,                         //int srcWidth 
                memoryImage.Height,                        //int srcHeight 
                GraphicsUnit.Pixel);                       //GraphicsUnit srcUnit 
        }


        private void ToolMark_Click(object sender, EventArgs e)
        {
            frmMarkText frm = new frmMarkText();
            frm.setScene = ME3DScene.Scene;
            frm.Show(this);
        }

        private void FormMsrp3DView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.Dispose();
            }
            catch (Exception ed)
            {
                MessageBox.Show(ed.ToString());
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
        private void CmbLayersName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recorded even while m_isInit is false, so m_index matches the combo once loading
            // ends.
            m_index = CmbLayersName.SelectedIndex;
            // Skips loading layer details while ReadLayerName is refilling the list.
            if (m_isInit == false) return;
            InitLayersInfo();
        }

        private void BtnSetColor_Click(object sender, EventArgs e)
        {
            SetSymbolColor();
        }

        private void BtnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Catches failures from casts and renderer access in ApplyToSymbol and shows them,
                // so a bad layer does not end the form.
                ApplyToSymbol();
            }
            catch (System.Exception Er)
            {
                MessageBox.Show(Er.ToString());
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Only hides the panel; the panel's fields and controls keep their values for the next
            // time it is shown.
            pnlView.SendToBack();
            pnlView.Visible = false;
        }

        private void btnOutColor_Click(object sender, EventArgs e)
        {
            // The outline color stays only in the OutColor swatch until ApplyToSymbol reads it.
            ColorDia.Color = OutColor.BackColor;
            ColorDia.ShowDialog(this);
            OutColor.BackColor = ColorDia.Color;
        }

        private void btnInColor_Click(object sender, EventArgs e)
        {
            ColorDia.Color = InColor.BackColor;
            ColorDia.ShowDialog(this);
            InColor.BackColor = ColorDia.Color;
            // The polygon fill color shares m_RgbColor with the point and line color.
            m_RgbColor.Red = InColor.BackColor.R;
            m_RgbColor.Blue = InColor.BackColor.B;
            m_RgbColor.Green = InColor.BackColor.G;
        }

        private void CmbSymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = CmbSymbols.SelectedIndex;
            // Enables resolution only for cone, cylinder and sphere markers (indices 2, 3, 5) and
            // for the tube line (index 0). Polygon layers leave the trackbar as it is.
            if (m_LayerShapeType == 1)
            {
                switch (selectedIndex)
                {
                    case 0:
                        tkResoult.Enabled = false;
                        break;
                    case 1:
                        tkResoult.Enabled = false;
                        break;
                    case 2:
                        tkResoult.Enabled = true;
                        break;
                    case 3:
                        tkResoult.Enabled = true;
                        break;
                    case 4:
                        tkResoult.Enabled = false;
                        break;
                    case 5:
                        tkResoult.Enabled = true;
                        break;
                }
            }
            if (m_LayerShapeType == 2)
            {
                switch (selectedIndex)
                {
                    case 0:
                        tkResoult.Enabled = true;
                        break;
                    case 1:
                        tkResoult.Enabled = false;
                        break;
                    case 2:
                        tkResoult.Enabled = false;
                        break;
                }
            }
        }
        private void ToolExportPicture_Click(object sender, EventArgs e)
        {
            string strResultFileName = "";
            SaveFileDialog pdlgSaveFile = new SaveFileDialog();
            pdlgSaveFile.Title = "保存为图片";
            // FilterIndex counts from 1: 1 is BMP and 2 is JPG. Setting it to 0 still starts on
            // the first filter.
            pdlgSaveFile.Filter = "BMP Files(*.bmp)|*.bmp|Jpg Files(*.jpg)|*.jpg";
            pdlgSaveFile.FilterIndex = 0;
            pdlgSaveFile.RestoreDirectory = true;
            if (pdlgSaveFile.ShowDialog() == DialogResult.OK)
            {
                strResultFileName = pdlgSaveFile.FileName;
                if (strResultFileName != "")
                {
                    try
                    {
                        // Any index other than 1 exports JPEG, whatever extension the file name
                        // has.
                        if (pdlgSaveFile.FilterIndex == 1)
                            ME3DScene.SceneViewer.GetScreenShot(esri3DOutputImageType.esriBMPImage, strResultFileName);
                        else
                            ME3DScene.SceneViewer.GetScreenShot(esri3DOutputImageType.esriJPEGImage, strResultFileName);
                        // Any exception from the screenshot call is caught and reported as a
                        // failed export.
                        MessageBox.Show("地图输出成功！");
                    }
                    catch
                    {
                        MessageBox.Show("地图输出失败！");
                    }
                }
            }
            // The dialog is disposed on every path, including cancel.
            pdlgSaveFile.Dispose();
        }

        private void ToolPrint_Click(object sender, EventArgs e)
        {
            Print();
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer created non-visual components; controls are
            // disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm3DView));
            this.ME3DScene = new ESRI.ArcGIS.SceneControl.AxSceneControl();
            this.ME3DToolbar = new ESRI.ArcGIS.ToolbarControl.AxToolbarControl();
            this.STdToolbar = new System.Windows.Forms.ToolStrip();
            this.ToolAddLayer = new System.Windows.Forms.ToolStripButton();
            this.toolClear = new System.Windows.Forms.ToolStripButton();
            this.ToolBackColor = new System.Windows.Forms.ToolStripButton();
            this.ToolMark = new System.Windows.Forms.ToolStripButton();
            this.ToolFeatColor = new System.Windows.Forms.ToolStripButton();
            this.ToolExportPicture = new System.Windows.Forms.ToolStripButton();
            this.ToolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolExit = new System.Windows.Forms.ToolStripButton();
            this.ColorDia = new System.Windows.Forms.ColorDialog();
            this.pnlView = new System.Windows.Forms.Panel();
            this.CmbSymbols = new System.Windows.Forms.ComboBox();
            this.tabCtrl = new System.Windows.Forms.TabControl();
            this.tabP2 = new System.Windows.Forms.TabPage();
            this.InColor = new System.Windows.Forms.Label();
            this.OutColor = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numOutWidth = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.btnInPic = new System.Windows.Forms.Button();
            this.btnInColor = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.btnOutColor = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tabP1 = new System.Windows.Forms.TabPage();
            this.BtnColor = new System.Windows.Forms.Label();
            this.NumSymbolSize = new System.Windows.Forms.NumericUpDown();
            this.BtnSetColor = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tkResoult = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.CmbLayersName = new System.Windows.Forms.ComboBox();
            this.BtnClose = new System.Windows.Forms.Button();
            this.BtnApply = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ME3DScene)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ME3DToolbar)).BeginInit();
            this.STdToolbar.SuspendLayout();
            this.pnlView.SuspendLayout();
            this.tabCtrl.SuspendLayout();
            this.tabP2.SuspendLayout();
            this.tabP1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumSymbolSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkResoult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOutWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // ME3DScene
            // 
            this.ME3DScene.AccessibleRole = System.Windows.Forms.AccessibleRole.ScrollBar;
            this.ME3DScene.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ME3DScene.Location = new System.Drawing.Point(0, 49);
            this.ME3DScene.Name = "ME3DScene";
            this.ME3DScene.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ME3DScene.OcxState")));
            this.ME3DScene.Size = new System.Drawing.Size(624, 391);
            this.ME3DScene.TabIndex = 0;
            this.ME3DScene.Text = "axSceneControl1";
            // 
            // ME3DToolbar
            // 
            this.ME3DToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.ME3DToolbar.Location = new System.Drawing.Point(0, 23);
            this.ME3DToolbar.Name = "ME3DToolbar";
            this.ME3DToolbar.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ME3DToolbar.OcxState")));
            this.ME3DToolbar.Size = new System.Drawing.Size(624, 26);
            this.ME3DToolbar.TabIndex = 1;
            this.ME3DToolbar.Text = "axToolbarControl1";
            this.ME3DToolbar.UseWaitCursor = true;
            // 
            // STdToolbar
            // 
            this.STdToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolAddLayer,
            this.toolClear,
            this.ToolBackColor,
            this.ToolMark,
            this.ToolFeatColor,
            this.ToolExportPicture,
            this.ToolPrint,
            this.toolExit});
            this.STdToolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.STdToolbar.Location = new System.Drawing.Point(0, 0);
            this.STdToolbar.Name = "STdToolbar";
            this.STdToolbar.Size = new System.Drawing.Size(624, 23);
            this.STdToolbar.TabIndex = 2;
            this.STdToolbar.Text = "数据操作工具条";
            // 
            // ToolAddLayer
            // 
            this.ToolAddLayer.Image = ((System.Drawing.Image)(resources.GetObject("ToolAddLayer.Image")));
            this.ToolAddLayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolAddLayer.Name = "ToolAddLayer";
            this.ToolAddLayer.Size = new System.Drawing.Size(73, 20);
            this.ToolAddLayer.Text = "图层控制";
            this.ToolAddLayer.Click += new System.EventHandler(this.ToolAddLayer_Click);
            // 
            // toolClear
            // 
            this.toolClear.Image = ((System.Drawing.Image)(resources.GetObject("toolClear.Image")));
            this.toolClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolClear.Name = "toolClear";
            this.toolClear.Size = new System.Drawing.Size(73, 20);
            this.toolClear.Text = "清空视图";
            this.toolClear.Click += new System.EventHandler(this.toolClear_Click);
            // 
            // ToolBackColor
            // 
            this.ToolBackColor.Image = ((System.Drawing.Image)(resources.GetObject("ToolBackColor.Image")));
            this.ToolBackColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBackColor.Name = "ToolBackColor";
            this.ToolBackColor.Size = new System.Drawing.Size(73, 20);
            this.ToolBackColor.Text = "背景颜色";
            this.ToolBackColor.Click += new System.EventHandler(this.ToolBackColor_Click);
            // 
            // ToolMark
            // 
            this.ToolMark.Enabled = false;
            this.ToolMark.Image = ((System.Drawing.Image)(resources.GetObject("ToolMark.Image")));
            this.ToolMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMark.Name = "ToolMark";
            this.ToolMark.Size = new System.Drawing.Size(49, 20);
            this.ToolMark.Text = "标注";
            this.ToolMark.Click += new System.EventHandler(this.ToolMark_Click);
            // 
            // ToolFeatColor
            // 
            this.ToolFeatColor.Image = ((System.Drawing.Image)(resources.GetObject("ToolFeatColor.Image")));
            this.ToolFeatColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolFeatColor.Name = "ToolFeatColor";
            this.ToolFeatColor.Size = new System.Drawing.Size(73, 20);
            this.ToolFeatColor.Text = "符号设置";
            this.ToolFeatColor.Click += new System.EventHandler(this.ToolFeatColor_Click);
            // 
            // ToolExportPicture
            // 
            this.ToolExportPicture.Image = ((System.Drawing.Image)(resources.GetObject("ToolExportPicture.Image")));
            this.ToolExportPicture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolExportPicture.Name = "ToolExportPicture";
            this.ToolExportPicture.Size = new System.Drawing.Size(73, 20);
            this.ToolExportPicture.Text = "输出图片";
            this.ToolExportPicture.Click += new System.EventHandler(this.ToolExportPicture_Click);
            // 
            // ToolPrint
            // 
            this.ToolPrint.Image = ((System.Drawing.Image)(resources.GetObject("ToolPrint.Image")));
            this.ToolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolPrint.Name = "ToolPrint";
            this.ToolPrint.Size = new System.Drawing.Size(49, 20);
            this.ToolPrint.Text = "打印";
            this.ToolPrint.Click += new System.EventHandler(this.ToolPrint_Click);
            // 
            // toolExit
            // 
            this.toolExit.Image = ((System.Drawing.Image)(resources.GetObject("toolExit.Image")));
            this.toolExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExit.Name = "toolExit";
            this.toolExit.Size = new System.Drawing.Size(49, 20);
            this.toolExit.Text = "退出";
            this.toolExit.Click += new System.EventHandler(this.toolExit_Click);
            // 
            // ColorDia
            // 
            this.ColorDia.Color = System.Drawing.Color.White;
            // 
            // pnlView
            // 
            this.pnlView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlView.Controls.Add(this.CmbSymbols);
            this.pnlView.Controls.Add(this.tabCtrl);
            this.pnlView.Controls.Add(this.BtnClose);
            this.pnlView.Controls.Add(this.BtnApply);
            this.pnlView.Controls.Add(this.CmbLayersName);
            this.pnlView.Controls.Add(this.label2);
            this.pnlView.Controls.Add(this.label1);
            this.pnlView.Location = new System.Drawing.Point(12, 55);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(175, 200);
            this.pnlView.TabIndex = 3;
            this.pnlView.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // CmbSymbols
            // 
            this.CmbSymbols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbSymbols.FormattingEnabled = true;
            this.CmbSymbols.Location = new System.Drawing.Point(6, 66);
            this.CmbSymbols.Name = "CmbSymbols";
            this.CmbSymbols.Size = new System.Drawing.Size(162, 20);
            this.CmbSymbols.TabIndex = 25;
            this.CmbSymbols.SelectedIndexChanged += new System.EventHandler(this.CmbSymbols_SelectedIndexChanged);
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tabP1);
            this.tabCtrl.Controls.Add(this.tabP2);
            this.tabCtrl.Location = new System.Drawing.Point(4, 66);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(165, 100);
            this.tabCtrl.TabIndex = 38;
            // 
            // tabP2
            // 
            this.tabP2.Controls.Add(this.InColor);
            this.tabP2.Controls.Add(this.OutColor);
            this.tabP2.Controls.Add(this.panel1);
            this.tabP2.Controls.Add(this.numOutWidth);
            this.tabP2.Controls.Add(this.label6);
            this.tabP2.Controls.Add(this.btnInPic);
            this.tabP2.Controls.Add(this.btnInColor);
            this.tabP2.Controls.Add(this.label7);
            this.tabP2.Controls.Add(this.btnOutColor);
            this.tabP2.Controls.Add(this.label3);
            this.tabP2.Location = new System.Drawing.Point(4, 21);
            this.tabP2.Name = "tabP2";
            this.tabP2.Padding = new System.Windows.Forms.Padding(3);
            this.tabP2.Size = new System.Drawing.Size(157, 75);
            this.tabP2.TabIndex = 0;
            this.tabP2.Text = "tabPage1";
            this.tabP2.UseVisualStyleBackColor = true;
            // 
            // InColor
            // 
            this.InColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InColor.Location = new System.Drawing.Point(126, 32);
            this.InColor.Name = "InColor";
            this.InColor.Size = new System.Drawing.Size(20, 14);
            this.InColor.TabIndex = 44;
            this.InColor.Click += new System.EventHandler(this.btnInColor_Click);
            // 
            // OutColor
            // 
            this.OutColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.OutColor.Location = new System.Drawing.Point(42, 55);
            this.OutColor.Name = "OutColor";
            this.OutColor.Size = new System.Drawing.Size(26, 14);
            this.OutColor.TabIndex = 43;
            this.OutColor.Click += new System.EventHandler(this.btnOutColor_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Location = new System.Drawing.Point(82, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(4, 69);
            this.panel1.TabIndex = 42;
            // 
            // numOutWidth
            // 
            this.numOutWidth.Location = new System.Drawing.Point(34, 25);
            this.numOutWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOutWidth.Name = "numOutWidth";
            this.numOutWidth.Size = new System.Drawing.Size(39, 21);
            this.numOutWidth.TabIndex = 35;
            this.numOutWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 41;
            this.label6.Text = "宽度:";
            // 
            // btnInPic
            // 
            this.btnInPic.Location = new System.Drawing.Point(94, 52);
            this.btnInPic.Name = "btnInPic";
            this.btnInPic.Size = new System.Drawing.Size(57, 20);
            this.btnInPic.TabIndex = 40;
            this.btnInPic.Text = "图片...";
            this.btnInPic.UseVisualStyleBackColor = true;
            // 
            // btnInColor
            // 
            this.btnInColor.Location = new System.Drawing.Point(94, 29);
            this.btnInColor.Name = "btnInColor";
            this.btnInColor.Size = new System.Drawing.Size(57, 20);
            this.btnInColor.TabIndex = 39;
            this.btnInColor.Text = "颜色...";
            this.btnInColor.UseVisualStyleBackColor = true;
            this.btnInColor.Click += new System.EventHandler(this.btnInColor_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(92, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 16);
            this.label7.TabIndex = 38;
            this.label7.Text = "内部充填";
            // 
            // btnOutColor
            // 
            this.btnOutColor.Location = new System.Drawing.Point(6, 52);
            this.btnOutColor.Name = "btnOutColor";
            this.btnOutColor.Size = new System.Drawing.Size(68, 20);
            this.btnOutColor.TabIndex = 34;
            this.btnOutColor.Text = "颜色....";
            this.btnOutColor.Click += new System.EventHandler(this.btnOutColor_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 16);
            this.label3.TabIndex = 36;
            this.label3.Text = "轮廓线";
            // 
            // tabP1
            // 
            this.tabP1.Controls.Add(this.BtnColor);
            this.tabP1.Controls.Add(this.NumSymbolSize);
            this.tabP1.Controls.Add(this.BtnSetColor);
            this.tabP1.Controls.Add(this.label5);
            this.tabP1.Controls.Add(this.tkResoult);
            this.tabP1.Controls.Add(this.label4);
            this.tabP1.Location = new System.Drawing.Point(4, 21);
            this.tabP1.Name = "tabP1";
            this.tabP1.Padding = new System.Windows.Forms.Padding(3);
            this.tabP1.Size = new System.Drawing.Size(157, 75);
            this.tabP1.TabIndex = 1;
            this.tabP1.Text = "tabPage2";
            this.tabP1.UseVisualStyleBackColor = true;
            // 
            // BtnColor
            // 
            this.BtnColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BtnColor.Location = new System.Drawing.Point(127, 8);
            this.BtnColor.Name = "BtnColor";
            this.BtnColor.Size = new System.Drawing.Size(23, 16);
            this.BtnColor.TabIndex = 37;
            this.BtnColor.Click += new System.EventHandler(this.BtnSetColor_Click);
            // 
            // NumSymbolSize
            // 
            this.NumSymbolSize.Location = new System.Drawing.Point(40, 6);
            this.NumSymbolSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumSymbolSize.Name = "NumSymbolSize";
            this.NumSymbolSize.Size = new System.Drawing.Size(47, 21);
            this.NumSymbolSize.TabIndex = 32;
            this.NumSymbolSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // BtnSetColor
            // 
            this.BtnSetColor.Location = new System.Drawing.Point(93, 6);
            this.BtnSetColor.Name = "BtnSetColor";
            this.BtnSetColor.Size = new System.Drawing.Size(58, 20);
            this.BtnSetColor.TabIndex = 27;
            this.BtnSetColor.Text = "颜色...";
            this.BtnSetColor.Click += new System.EventHandler(this.BtnSetColor_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 33;
            this.label5.Text = "大小:";
            // 
            // tkResoult
            // 
            this.tkResoult.Location = new System.Drawing.Point(34, 33);
            this.tkResoult.Name = "tkResoult";
            this.tkResoult.Size = new System.Drawing.Size(119, 42);
            this.tkResoult.TabIndex = 35;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(2, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 36;
            this.label4.Text = "锐度;";
            // 
            // CmbLayersName
            // 
            this.CmbLayersName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbLayersName.FormattingEnabled = true;
            this.CmbLayersName.Location = new System.Drawing.Point(6, 19);
            this.CmbLayersName.Name = "CmbLayersName";
            this.CmbLayersName.Size = new System.Drawing.Size(161, 20);
            this.CmbLayersName.TabIndex = 23;
            this.CmbLayersName.SelectedIndexChanged += new System.EventHandler(this.CmbLayersName_SelectedIndexChanged);
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(100, 172);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(61, 20);
            this.BtnClose.TabIndex = 31;
            this.BtnClose.Text = "&Q 关闭";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // BtnApply
            // 
            this.BtnApply.Location = new System.Drawing.Point(22, 172);
            this.BtnApply.Name = "BtnApply";
            this.BtnApply.Size = new System.Drawing.Size(66, 20);
            this.BtnApply.TabIndex = 30;
            this.BtnApply.Text = "&U 应用";
            this.BtnApply.Click += new System.EventHandler(this.BtnApply_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 26;
            this.label2.Text = "选择符号:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(4, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 24;
            this.label1.Text = "图层名称:";
            // 
            // frm3DView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 440);
            this.Controls.Add(this.pnlView);
            this.Controls.Add(this.ME3DScene);
            this.Controls.Add(this.ME3DToolbar);
            this.Controls.Add(this.STdToolbar);
            this.Name = "FormMsrp3DView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "3D视图";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMsrp3DView_FormClosing);
            this.Load += new System.EventHandler(this.FormMsrp3DView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ME3DScene)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ME3DToolbar)).EndInit();
            this.STdToolbar.ResumeLayout(false);
            this.STdToolbar.PerformLayout();
            this.pnlView.ResumeLayout(false);
            this.pnlView.PerformLayout();
            this.tabCtrl.ResumeLayout(false);
            this.tabP2.ResumeLayout(false);
            this.tabP2.PerformLayout();
            this.tabP1.ResumeLayout(false);
            this.tabP1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumSymbolSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkResoult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOutWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// 要素图层
        /// </summary>
        private IFeatureLayer m_FeatureLyr;
        /// <summary>
        /// 当前登录用户ID
        /// </summary>
        private string m_LogonUserID;

        /// <summary>
        /// -1 until a layer is selected; afterwards it is a combo index that equals a scene layer
        /// index.
        /// </summary>
        private int m_index = -1;
        /// <summary>
        /// 0 none or unsupported, 1 point, 2 polyline, 3 polygon. Set by InitLayersInfo and read by
        /// ApplyToSymbol and CmbSymbols_SelectedIndexChanged.
        /// </summary>
        private int m_LayerShapeType = 0;
        /// <summary>
        /// The CmbSymbols position matching the layer's current 3D style.
        /// </summary>
        private int m_SymbolShapeType = 0;
        /// <summary>
        /// False while the layer combo is being refilled, so selection events do not load layer
        /// details.
        /// </summary>
        private bool m_isInit = false;
        /// <summary>
        /// One shared color object written by swatch clicks and layer reads, and read by
        /// ApplyToSymbol for the point, line or fill color.
        /// </summary>
        private ESRI.ArcGIS.Display.IRgbColor m_RgbColor = new ESRI.ArcGIS.Display.RgbColorClass();

        //打印
        private Bitmap memoryImage;

        /// <summary>
        /// Hosts the scene; every layer, refresh and screenshot in this form goes through it.
        /// </summary>
        private ESRI.ArcGIS.SceneControl.AxSceneControl ME3DScene;

        private ESRI.ArcGIS.ToolbarControl.AxToolbarControl ME3DToolbar;

        private System.Windows.Forms.ToolStrip STdToolbar;
        private System.Windows.Forms.ToolStripButton ToolAddLayer;
        private System.Windows.Forms.ToolStripButton toolClear;
        private System.Windows.Forms.ToolStripButton toolExit;
        private System.Windows.Forms.ToolStripButton ToolBackColor;
        private System.Windows.Forms.ToolStripButton ToolFeatColor;
        private System.Windows.Forms.ColorDialog ColorDia;
        private System.Windows.Forms.ToolStripButton ToolMark;
        private System.Windows.Forms.ToolStripButton ToolExportPicture;
        private System.Windows.Forms.ToolStripButton ToolPrint;
        private System.Windows.Forms.Panel pnlView;
        private System.Windows.Forms.Label BtnColor;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Default range 0 to 10; ApplyToSymbol reads it as tenths of resolution quality.
        /// </summary>
        private System.Windows.Forms.TrackBar tkResoult;
        private System.Windows.Forms.ComboBox CmbLayersName;
        private System.Windows.Forms.ComboBox CmbSymbols;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown NumSymbolSize;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.Button BtnApply;
        private System.Windows.Forms.Button BtnSetColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabCtrl;
        private System.Windows.Forms.TabPage tabP2;
        private System.Windows.Forms.NumericUpDown numOutWidth;
        private System.Windows.Forms.Button btnOutColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabP1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnInPic;
        private System.Windows.Forms.Button btnInColor;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label InColor;
        private System.Windows.Forms.Label OutColor;
        private System.ComponentModel.IContainer components = null;
    }
}
