// Stand-in for ArcGIS Engine's ESRI.ArcGIS.esriSystem: object copy and XML persistence streams.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;

namespace ESRI.ArcGIS.esriSystem
{
    public interface IObjectCopy
    {
        object Copy(object pInObject);
    }

    /// <summary>Deep copy: every object reached from the given one is copied.</summary>
    public class ObjectCopyClass : IObjectCopy
    {
        public object Copy(object pInObject)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, pInObject);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }
    }

    public interface IStream
    {
    }

    public interface IPersistStream
    {
        void Load(IStream pstm);
        void Save(IStream pstm, int fClearDirty);
    }

    public interface IXMLStream
    {
        void LoadFromFile(string Path);
        void SaveToFile(string Path);
    }

    /// <summary>A stream of XML text: IPersistStream objects write and read its Xml.</summary>
    public class XMLStreamClass : IXMLStream, IStream
    {
        internal XElement Xml;

        public void LoadFromFile(string Path)
        {
            Xml = XElement.Load(Path);
        }

        public void SaveToFile(string Path)
        {
            Xml.Save(Path);
        }
    }
}
