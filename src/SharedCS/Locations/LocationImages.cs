using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SharedCS.Locations
{
    /// <summary>
    /// The icons of the folder tree: a root folder, an include rule and an exclude rule, the
    /// rules also in a faded form for when their root is inactive. Images holds them in the order
    /// of ImageIndex, so a cast index is their position in an image list built from it.
    /// </summary>
    public class LocationImages
    {
        public enum ImageIndex
        {
            IMAGE_INDEX_ROOT,
            IMAGE_INDEX_INCL,
            IMAGE_INDEX_INCL_OFF_PARENT,
            IMAGE_INDEX_EXCL,
            IMAGE_INDEX_EXCL_OFF_PARENT
        }

        private const int ImageSize = 16;

        private readonly List<Image> _images = new List<Image>();

        public LocationImages()
        {
            // Added in ImageIndex order.
            _images.Add(DrawFolder(null, false));
            _images.Add(DrawFolder(true, false));
            _images.Add(DrawFolder(true, true));
            _images.Add(DrawFolder(false, false));
            _images.Add(DrawFolder(false, true));
        }

        public IEnumerable<Image> Images
        {
            get { return _images; }
        }

        /// <summary>
        /// A folder; a green badge with a plus sign marks an include rule, a red one with a minus
        /// sign an exclude rule, and no badge (null) a root. Faded images are drawn at a third of
        /// their opacity.
        /// </summary>
        private static Image DrawFolder(bool? include, bool faded)
        {
            int alpha = faded ? 85 : 255;
            Color folder = Color.Goldenrod;
            Bitmap bmp = new Bitmap(ImageSize, ImageSize);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush fill = new SolidBrush(Color.FromArgb(alpha, folder)))
            using (Pen outline = new Pen(Color.FromArgb(alpha, Color.DarkGoldenrod)))
            {
                g.Clear(Color.Transparent);
                g.SmoothingMode = SmoothingMode.None;
                // Tab and body of the folder.
                g.FillRectangle(fill, 1, 3, 6, 2);
                g.FillRectangle(fill, 1, 4, 13, 9);
                g.DrawRectangle(outline, 1, 4, 13, 9);

                if (include.HasValue)
                {
                    Color badge = include.Value ? Color.ForestGreen : Color.Firebrick;
                    using (SolidBrush badgeFill = new SolidBrush(Color.FromArgb(alpha, badge)))
                    using (Pen mark = new Pen(Color.FromArgb(alpha, Color.White), 2))
                    {
                        g.FillEllipse(badgeFill, 7, 7, 8, 8);
                        g.DrawLine(mark, 9, 11, 13, 11);
                        if (include.Value)
                        {
                            g.DrawLine(mark, 11, 9, 11, 13);
                        }
                    }
                }
            }
            return bmp;
        }
    }
}
