// Stand-in for ArcGIS Engine's ESRI.ArcGIS.Carto: maps, layers, renderers, label properties and
// a map document in the stand-in's own XML form (see sample-map.xml).
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface ILayer
    {
        string Name { get; }
        bool Visible { get; set; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; }
    }

    public interface IFeatureRenderer
    {
    }

    public interface ISimpleRenderer
    {
        ISymbol Symbol { get; set; }
    }

    public interface IAnnotateLayerProperties
    {
    }

    /// <summary>
    /// Declares none of the members of ArcGIS's collection, such as Count and Add; here the class
    /// only carries the label XML.
    /// </summary>
    public interface IAnnotateLayerPropertiesCollection2
    {
    }

    public interface IGeoFeatureLayer : IFeatureLayer
    {
        IFeatureRenderer Renderer { get; set; }
        IAnnotateLayerPropertiesCollection2 AnnotationProperties { get; set; }
    }

    public interface IRasterLayer : ILayer
    {
    }

    public interface IMap
    {
        int LayerCount { get; }
        ILayer get_Layer(int Index);
    }

    public interface IActiveView
    {
        void Refresh();
    }

    /// <summary>Draws every feature with one symbol, and persists that symbol.</summary>
    [Serializable]
    public class SimpleRendererClass : ISimpleRenderer, IFeatureRenderer, IPersistStream
    {
        public ISymbol Symbol { get; set; }

        /// <summary>
        /// Load and Save take only an XMLStreamClass and exchange its XML element, where ArcGIS
        /// persists to any IStream; Save also ignores fClearDirty.
        /// </summary>
        public void Load(IStream pstm)
        {
            Symbol = SymbolXml.Read(((XMLStreamClass)pstm).Xml);
        }

        public void Save(IStream pstm, int fClearDirty)
        {
            ((XMLStreamClass)pstm).Xml = SymbolXml.Write("Symbol", Symbol);
        }
    }

    /// <summary>A layer's label properties, kept and persisted as the map document gives them.</summary>
    [Serializable]
    public class AnnotateLayerPropertiesCollectionClass : IAnnotateLayerPropertiesCollection2, IPersistStream
    {
        /// <summary>
        /// Starts as an empty Labels element, so a collection that is never loaded saves that.
        /// </summary>
        private string m_Labels = "<Labels />";

        public void Load(IStream pstm)
        {
            m_Labels = ((XMLStreamClass)pstm).Xml.ToString();
        }

        public void Save(IStream pstm, int fClearDirty)
        {
            ((XMLStreamClass)pstm).Xml = XElement.Parse(m_Labels);
        }
    }

    [Serializable]
    public class FeatureLayerClass : IGeoFeatureLayer, IDataset
    {
        public string Name { get; set; }
        public bool Visible { get; set; }
        public IFeatureClass FeatureClass { get; set; }
        public IFeatureRenderer Renderer { get; set; }
        public IAnnotateLayerPropertiesCollection2 AnnotationProperties { get; set; }
        public string BrowseName { get; set; }
    }

    [Serializable]
    public class RasterLayerClass : IRasterLayer
    {
        public string Name { get; set; }
        public bool Visible { get; set; }
    }

    [Serializable]
    public class MapClass : IMap, IActiveView
    {
        internal List<ILayer> Layers = new List<ILayer>();

        public int LayerCount { get { return Layers.Count; } }

        public ILayer get_Layer(int Index)
        {
            return Layers[Index];
        }

        /// <summary>The stand-in draws no map view of its own, so there is nothing to redraw.</summary>
        public void Refresh()
        {
        }
    }

    /// <summary>
    /// Reads the stand-in's XML map document: MapDocument holds Map elements, each holding its
    /// layers in order, FeatureLayer or RasterLayer.
    /// </summary>
    public class MapDocumentClass
    {
        private readonly List<IMap> m_Maps = new List<IMap>();

        public void Open(string sDocPath)
        {
            m_Maps.Clear();
            foreach (XElement mapElement in XElement.Load(sDocPath).Elements("Map"))
            {
                MapClass map = new MapClass();
                // Any element not named RasterLayer becomes a feature layer with a
                // SimpleRendererClass, whereas an ArcGIS document can give a layer any renderer
                // type.
                foreach (XElement layer in mapElement.Elements())
                    map.Layers.Add(layer.Name == "RasterLayer" ? new RasterLayerClass { Name = (string)layer.Attribute("Name"), Visible = (bool)layer.Attribute("Visible") } : ReadFeatureLayer(layer));
                m_Maps.Add(map);
            }
        }

        public IMap get_Map(int Index)
        {
            return m_Maps[Index];
        }

        private static ILayer ReadFeatureLayer(XElement layer)
        {
            FieldsClass fields = new FieldsClass();
            foreach (string name in ((string)layer.Attribute("Fields")).Split(','))
                fields.Items.Add(new FieldClass { Name = name });
            XMLStreamClass labels = new XMLStreamClass { Xml = layer.Element("Labels") ?? new XElement("Labels") };
            AnnotateLayerPropertiesCollectionClass annotation = new AnnotateLayerPropertiesCollectionClass();
            annotation.Load(labels);
            return new FeatureLayerClass
            {
                Name = (string)layer.Attribute("Name"),
                Visible = (bool)layer.Attribute("Visible"),
                BrowseName = (string)layer.Attribute("Dataset"),
                FeatureClass = new FeatureClass
                {
                    AliasName = (string)layer.Attribute("Alias"),
                    FeatureType = (esriFeatureType)Enum.Parse(typeof(esriFeatureType), (string)layer.Attribute("FeatureType")),
                    ShapeType = (esriGeometryType)Enum.Parse(typeof(esriGeometryType), (string)layer.Attribute("ShapeType")),
                    Fields = fields
                },
                Renderer = new SimpleRendererClass { Symbol = SymbolXml.Read(layer.Element("Symbol")) },
                AnnotationProperties = annotation
            };
        }
    }
}
