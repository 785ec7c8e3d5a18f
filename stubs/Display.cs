// Stand-in for ArcGIS Engine's ESRI.ArcGIS.Display: colours and 2D symbols, and the XML form
// in which renderers and map documents keep a symbol.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace ESRI.ArcGIS.Display
{
    public interface IColor
    {
        /// <summary>Red in the low byte, then green, then blue.</summary>
        int RGB { get; set; }
    }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    [Serializable]
    public class RgbColorClass : IRgbColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }

        public int RGB
        {
            get { return Red | Green << 8 | Blue << 16; }
            set
            {
                Red = value & 255;
                Green = value >> 8 & 255;
                Blue = value >> 16 & 255;
            }
        }
    }

    public interface ISymbol
    {
    }

    /// <summary>
    /// The colour every stand-in symbol has, kept by value: the setter stores a copy, so a colour
    /// object changed later leaves the symbol as it was.
    /// </summary>
    [Serializable]
    public abstract class ColorSymbol : ISymbol
    {
        private IColor m_Color;

        public IColor Color
        {
            get { return m_Color; }
            set { m_Color = new RgbColorClass { RGB = value.RGB }; }
        }
    }

    public interface IMarkerSymbol
    {
        IColor Color { get; set; }
        double Size { get; set; }
    }

    public interface ILineSymbol
    {
        IColor Color { get; set; }
        double Width { get; set; }
    }

    public interface IFillSymbol
    {
        IColor Color { get; set; }
        ILineSymbol Outline { get; set; }
    }

    public enum esriSimpleFillStyle
    {
        esriSFSSolid
    }

    public enum esriSimpleLineStyle
    {
        esriSLSSolid
    }

    public interface ISimpleFillSymbol : IFillSymbol
    {
        esriSimpleFillStyle Style { get; set; }
    }

    public interface IPictureFillSymbol : IFillSymbol
    {
    }

    public interface ISimpleLineSymbol : ILineSymbol
    {
        esriSimpleLineStyle Style { get; set; }
    }

    [Serializable]
    public class SimpleFillSymbolClass : ColorSymbol, ISimpleFillSymbol
    {
        public ILineSymbol Outline { get; set; }
        public esriSimpleFillStyle Style { get; set; }
    }

    [Serializable]
    public class PictureFillSymbolClass : ColorSymbol, IPictureFillSymbol
    {
        public ILineSymbol Outline { get; set; }
    }

    [Serializable]
    public class SimpleLineSymbolClass : ColorSymbol, ISimpleLineSymbol
    {
        public double Width { get; set; }
        public esriSimpleLineStyle Style { get; set; }
    }

    /// <summary>
    /// A symbol as an element: its class in Type, each property as an attribute (a colour as its
    /// RGB), and a symbol property such as a fill's Outline as a child element.
    /// </summary>
    internal static class SymbolXml
    {
        public static XElement Write(string name, object symbol)
        {
            XElement element = new XElement(name, new XAttribute("Type", symbol.GetType().Name));
            foreach (PropertyInfo property in symbol.GetType().GetProperties())
            {
                object value = property.GetValue(symbol, null);
                if (value is IColor)
                    element.SetAttributeValue(property.Name, ((IColor)value).RGB);
                else if (value is ISymbol)
                    element.Add(Write(property.Name, value));
                else if (value != null)
                    element.SetAttributeValue(property.Name, value);
            }
            return element;
        }

        public static ISymbol Read(XElement element)
        {
            Type type = typeof(SymbolXml).Assembly.GetTypes().First(t => t.Name == (string)element.Attribute("Type"));
            object symbol = Activator.CreateInstance(type);
            foreach (PropertyInfo property in type.GetProperties())
            {
                XAttribute attribute = element.Attribute(property.Name);
                XElement child = element.Element(property.Name);
                if (child != null)
                    property.SetValue(symbol, Read(child), null);
                else if (attribute == null)
                    continue;
                else if (property.PropertyType == typeof(IColor))
                    property.SetValue(symbol, new RgbColorClass { RGB = (int)attribute }, null);
                else if (property.PropertyType.IsEnum)
                    property.SetValue(symbol, Enum.Parse(property.PropertyType, attribute.Value), null);
                else
                    property.SetValue(symbol, Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture), null);
            }
            return (ISymbol)symbol;
        }
    }
}
