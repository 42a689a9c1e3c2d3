using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using Twins;

namespace Twins.GUI
{
    /// <summary>
    /// One image shown by a graphic control.
    /// </summary>
    public class GraphicImage
    {
        public GraphicImage(Image image)
        {
            Image = image;
        }

        public Image Image { get; set; }
    }
}
