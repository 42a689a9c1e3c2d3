using System.Collections.Generic;

namespace Twins.GUI
{
    /// <summary>
    /// A list of graphic images that tells the holder it belongs to of each add, remove and clear.
    /// </summary>
    public class GraphicImagesList : IEnumerable<GraphicImage>
    {
        private readonly List<GraphicImage> m_Images = new List<GraphicImage>();
        private readonly IGraphicImagesListHolder m_Holder;

        public GraphicImagesList(IGraphicImagesListHolder holder)
        {
            m_Holder = holder;
        }

        public int Count
        {
            get { return m_Images.Count; }
        }

        public GraphicImage this[int index]
        {
            get { return m_Images[index]; }
        }

        public void Add(GraphicImage image, bool reposition)
        {
            m_Images.Add(image);
            m_Holder.OnAdd(image, reposition);
        }

        /// <summary>
        /// Removes the image; the holder hears of it only when the image was in the list.
        /// </summary>
        public bool Remove(GraphicImage image, bool reposition)
        {
            if (!m_Images.Remove(image))
                return false;
            m_Holder.OnRemove(image, reposition);
            return true;
        }

        public void Clear()
        {
            m_Images.Clear();
            m_Holder.OnClear();
        }

        public IEnumerator<GraphicImage> GetEnumerator()
        {
            return m_Images.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
