using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor
{
    /// <summary>
    /// Class that wraps up the data format of a diagram
    /// </summary>
    [XmlRoot("Diagram")]
    public class XmlDiagram
    {
        private string name;
        private DiagramEditorProperties p = new DiagramEditorProperties();
        private List<DiagramElement> elements = new List<DiagramElement>();

        /// <summary>
        /// The name of each value is written as the prefix of an encoded colour, so renaming a
        /// member would break saved files.
        /// </summary>
        protected enum ColorFormat
        {
            NamedColor = 0,
            ARGBColor,
        }

        /// <summary>
        /// Constructs an XmlDiagram.
        /// </summary>
        /// <params></params>
        /// <returns></returns>
        /// 
        public XmlDiagram() { }

        /// <summary>
        /// Gets/sets the diagram properties.
        /// </summary>
        /// <params></params>
        /// <returns>DiagramEditorProperties the diagram properties</returns>
        /// 
        public DiagramEditorProperties DiagramProperties
        {
            get
            {
                return p;
            }
            set
            {
                p = value;
            }
        }

        /// <summary>
        /// Converts a Color for serialization as a string.
        /// </summary>
        /// <params>Color color</params>
        /// <returns>string: the XML encoded value</returns>
        /// 
        protected static string XmlSerializeColor(Color color)
        {
            // Named colours are saved by name, for example "NamedColor:Red". All others use ARGB,
            // for example "ARGBColor:255:255:255:153".
            if (color.IsNamedColor)
            {
                return String.Format(
                    "{0}:{1}",
                    ColorFormat.NamedColor,    // this insures an enum in type safe way
                    color.Name);
            }
            else
            {
                return String.Format(
                    "{0}:{1}:{2}:{3}:{4}",
                    ColorFormat.ARGBColor,    // this insures an enum in type safe way
                    color.A,
                    color.R,
                    color.G,
                    color.B);
            }
        }

        /// <summary>
        /// Converts an encoded string to a color.
        /// </summary>
        /// <params>string color: the encoded value</params>
        /// <returns>Color: the resulting color</returns>
        /// 
        protected static Color XmlDeserializeColor(string color)
        {
            string encodedString = color;
            // parts[0] is parsed case-insensitively; an unknown prefix, a missing field or a value
            // outside 0 to 255 throws rather than returning Color.Empty.
            string[] parts = encodedString.Split(new char[] { ':' });
            ColorFormat parsedColor =
                (ColorFormat)Enum.Parse(typeof(ColorFormat),
                parts[0], true);

            switch (parsedColor)
            {
                case ColorFormat.NamedColor:
                    // Color.FromName does not throw on an unknown name; it returns a colour whose
                    // ARGB values are all zero.
                    return Color.FromName(parts[1]);
                case ColorFormat.ARGBColor:
                    byte alpha = byte.Parse(parts[1]);
                    byte red = byte.Parse(parts[2]);
                    byte green = byte.Parse(parts[3]);
                    byte blue = byte.Parse(parts[4]);

                    return Color.FromArgb(alpha, red, green, blue);
                default:             
                    return Color.Empty;
            }
        }

        /// <summary>
        /// Gets the list of elements in the Diagram.
        /// </summary>
        /// <params></params>
        /// <returns>List<IDiagramElement>: </returns>
        /// 
        public List<IDiagramElement> GetElements()
        {
            // Returns a new list, so adding or removing items does not change the diagram, though
            // the elements themselves are shared.
            List<IDiagramElement> retval = new List<IDiagramElement>();
            foreach (IDiagramElement element in this.elements)
            {
                retval.Add(element);
            }

            return retval;
        }

        /// <summary>
        /// Gets/sets the diagram elements.
        /// </summary>
        /// <params></params>
        /// <returns>List<DiagramElement> the diagram elements</returns>
        /// 
        [XmlArray("Elements")]
        public List<DiagramElement> Elements
        {
            get
            {
                return elements;
            }
            set
            {
                elements = value;
            }
        }

        /// <summary>
        /// Gets/sets the name of the diagram
        /// </summary>
        /// <params></params>
        /// <returns>string: the name of the diagram</returns>
        /// 
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
