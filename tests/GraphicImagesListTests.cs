/*
 * Checks that GraphicImagesList reports each change to its holder. The Holder double only records
 * each call with the reposition flag it is given, and returns null for the selection and border
 * images.
 */
using System.Collections.Generic;
using System.Drawing;
using Twins.GUI;
using Xunit;

public class GraphicImagesListTests
{
    private sealed class Holder : IGraphicImagesListHolder
    {
        public readonly List<string> Heard = new List<string>();

        public void OnAdd(GraphicImage image, bool reposition) { Heard.Add("add " + reposition); }
        public void OnRemove(GraphicImage image, bool reposition) { Heard.Add("remove " + reposition); }
        public void OnClear() { Heard.Add("clear"); }

        public GraphicImagesList CurrentSelection { get { return null; } }
        public Bitmap BorderMaskImage { get { return null; } }
        public Bitmap BorderImage { get { return null; } }
        public Bitmap SelectedBorderImage { get { return null; } }
        public Bitmap HoverBorderImage { get { return null; } }
    }

    [Fact]
    public void HolderHearsEachAddRemoveAndClear()
    {
        var holder = new Holder();
        var list = new GraphicImagesList(holder);
        var first = new GraphicImage(new Bitmap(2, 2));

        list.Add(first, true);
        list.Add(new GraphicImage(new Bitmap(2, 2)), false);
        Assert.True(list.Remove(first, false));
        // Removing an image that is no longer in the list returns false and, as the expected
        // record shows, tells the holder nothing.
        Assert.False(list.Remove(first, true));
        list.Clear();

        Assert.Equal(new[] { "add True", "add False", "remove False", "clear" }, holder.Heard);
        Assert.Equal(0, list.Count);
    }
}
