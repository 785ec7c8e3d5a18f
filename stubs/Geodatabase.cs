// Stand-in for ArcGIS Engine's ESRI.ArcGIS.Geodatabase: feature classes, their fields and datasets.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// Only three of ArcGIS's feature types are listed here.
    /// </summary>
    public enum esriFeatureType
    {
        esriFTSimple,
        esriFTAnnotation,
        esriFTDimension
    }

    /// <summary>
    /// A field here has only its Name; ArcGIS fields also report type, alias name and length.
    /// </summary>
    public interface IField
    {
        string Name { get; }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
    }

    public interface IFeatureClass
    {
        string AliasName { get; }
        esriFeatureType FeatureType { get; }
        esriGeometryType ShapeType { get; }
        IFields Fields { get; }
    }

    public interface IDataset
    {
        string BrowseName { get; }
    }

    [Serializable]
    public class FieldClass : IField
    {
        public string Name { get; set; }
    }

    [Serializable]
    public class FieldsClass : IFields
    {
        internal List<IField> Items = new List<IField>();

        public int FieldCount { get { return Items.Count; } }

        public IField get_Field(int Index)
        {
            return Items[Index];
        }
    }

    [Serializable]
    public class FeatureClass : IFeatureClass
    {
        public string AliasName { get; set; }
        public esriFeatureType FeatureType { get; set; }
        public esriGeometryType ShapeType { get; set; }
        public IFields Fields { get; set; }
    }
}
