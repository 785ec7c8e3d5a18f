// Stand-in for ArcGIS Engine's ESRI.ArcGIS.Analyst3D: the scene, its viewer and the 3D symbols.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Analyst3D
{
    /// <summary>
    /// The stub lists six simple 3D marker styles.
    /// </summary>
    public enum esriSimple3DMarkerStyle
    {
        esriS3DMSTetra,
        esriS3DMSCube,
        esriS3DMSCone,
        esriS3DMSCylinder,
        esriS3DMSDiamond,
        esriS3DMSSphere
    }

    public enum esriSimple3DLineStyle
    {
        esriS3DLSTube,
        esriS3DLSStrip,
        esriS3DLSWall
    }

    public enum esri3DOutputImageType
    {
        esriBMPImage,
        esriJPEGImage
    }

    public interface ISimpleMarker3DSymbol
    {
        esriSimple3DMarkerStyle Style { get; set; }
        double ResolutionQuality { get; set; }
    }

    public interface ISimpleLine3DSymbol
    {
        esriSimple3DLineStyle Style { get; set; }
        double ResolutionQuality { get; set; }
    }

    [Serializable]
    public class SimpleMarker3DSymbolClass : ColorSymbol, ISimpleMarker3DSymbol, IMarkerSymbol
    {
        public esriSimple3DMarkerStyle Style { get; set; }
        public double ResolutionQuality { get; set; }
        public double Size { get; set; }
    }

    [Serializable]
    public class SimpleLine3DSymbolClass : ColorSymbol, ISimpleLine3DSymbol, ILineSymbol
    {
        public esriSimple3DLineStyle Style { get; set; }
        public double ResolutionQuality { get; set; }
        public double Width { get; set; }
    }

    public interface ISceneGraph
    {
        void Invalidate(object pObject, bool bInvalidateSelf, bool bInvalidateChildren);
        void RefreshViewers();
    }

    public interface IScene
    {
        int LayerCount { get; }
        ILayer get_Layer(int Index);
        void AddLayer(ILayer pLayer, bool autoArrange);
        ISceneGraph SceneGraph { get; }
    }

    /// <summary>
    /// Declares only GetScreenShot of ArcGIS's scene viewer interface, which also has members such
    /// as Camera and Redraw.
    /// </summary>
    public interface ISceneViewer
    {
        void GetScreenShot(esri3DOutputImageType imageType, string fileName);
    }

    /// <summary>The layers of a scene; its graph redraws the control that shows it.</summary>
    internal class SceneClass : IScene, ISceneGraph
    {
        internal List<ILayer> Layers = new List<ILayer>();
        private readonly System.Windows.Forms.Control m_Viewer;

        internal SceneClass(System.Windows.Forms.Control viewer)
        {
            m_Viewer = viewer;
        }

        public int LayerCount { get { return Layers.Count; } }

        public ILayer get_Layer(int Index)
        {
            return Layers[Index];
        }

        public void AddLayer(ILayer pLayer, bool autoArrange)
        {
            Layers.Add(pLayer);
            m_Viewer.Invalidate();
        }

        public ISceneGraph SceneGraph { get { return this; } }

        /// <summary>The stand-in keeps no drawn data to drop: it draws from the layers each time.</summary>
        public void Invalidate(object pObject, bool bInvalidateSelf, bool bInvalidateChildren)
        {
        }

        /// <summary>
        /// Repaints only the one control given to the constructor, where ArcGIS refreshes every
        /// viewer of the scene graph.
        /// </summary>
        public void RefreshViewers()
        {
            m_Viewer.Invalidate();
        }
    }
}
