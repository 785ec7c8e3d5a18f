// Stand-in for ArcGIS Engine's ESRI.ArcGIS.Geometry: the shape types a layer can hold.
namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryPoint,
        esriGeometryPolyline,
        esriGeometryPolygon
    }
}
