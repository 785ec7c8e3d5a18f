// Stand-in for ArcGIS Engine's 3D SceneControl. It renders nothing in 3D: its picture is its
// BackColor with the names of the scene's visible layers, each in its symbol's colour.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.SceneControl
{
    public class AxSceneControl : Control, ISupportInitialize, ISceneViewer
    {
        private readonly SceneClass m_Scene;

        public AxSceneControl()
        {
            m_Scene = new SceneClass(this);
        }

        /// <summary>Kept as the designer sets it; the stand-in has no saved control state to use.</summary>
        public AxHost.State OcxState { get; set; }

        public IScene Scene { get { return m_Scene; } }

        public ISceneViewer SceneViewer { get { return this; } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void GetScreenShot(esri3DOutputImageType imageType, string fileName)
        {
            using (Bitmap picture = new Bitmap(Width, Height))
            {
                using (Graphics graphics = Graphics.FromImage(picture))
                    Draw(graphics);
                picture.Save(fileName, imageType == esri3DOutputImageType.esriBMPImage ? ImageFormat.Bmp : ImageFormat.Jpeg);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
        }

        private void Draw(Graphics graphics)
        {
            graphics.Clear(BackColor);
            int y = 4;
            foreach (ILayer layer in m_Scene.Layers)
            {
                if (!layer.Visible)
                    continue;
                Color color = ForeColor;
                IGeoFeatureLayer featureLayer = layer as IGeoFeatureLayer;
                ISimpleRenderer renderer = featureLayer == null ? null : featureLayer.Renderer as ISimpleRenderer;
                if (renderer != null)
                    color = ColorTranslator.FromWin32(((ColorSymbol)renderer.Symbol).Color.RGB);
                using (Brush brush = new SolidBrush(color))
                    graphics.DrawString(layer.Name, Font, brush, 4, y);
                y += Font.Height;
            }
        }
    }
}
