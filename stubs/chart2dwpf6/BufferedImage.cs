// Stand-in for the charting library com.ixnerel.chart2dwpf6: saving a chart view as an image file.
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Renders a chart view to a bitmap and writes it in one of the image formats.</summary>
    public class BufferedImage
    {
        /// <summary>Image file formats.</summary>
        public enum ImageFormats
        {
            IF_BMP,
            IF_GIF,
            IF_JPEG,
            IF_PNG,
            IF_TIFF,
            IF_WMP
        }

        ChartView chartView;
        ImageFormats imageFormat;

        public BufferedImage(ChartView chart, ImageFormats format)
        {
            chartView = chart;
            imageFormat = format;
        }

        /// <summary>Renders the view at its laid-out size (PreferredSize when it is not laid out)
        /// and writes it to pfilename.</summary>
        public void SaveImage(string pfilename)
        {
            Size size = new Size(chartView.ActualWidth, chartView.ActualHeight);
            if (size.Width <= 0 || size.Height <= 0)
            {
                size = chartView.PreferredSize;
                chartView.Measure(size);
                chartView.Arrange(new Rect(size));
            }
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height),
                96, 96, PixelFormats.Pbgra32);
            bitmap.Render(chartView);

            BitmapEncoder encoder = MakeEncoder(imageFormat);
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (FileStream stream = File.Create(pfilename))
            {
                encoder.Save(stream);
            }
        }

        static BitmapEncoder MakeEncoder(ImageFormats format)
        {
            switch (format)
            {
                case ImageFormats.IF_BMP: return new BmpBitmapEncoder();
                case ImageFormats.IF_GIF: return new GifBitmapEncoder();
                case ImageFormats.IF_TIFF: return new TiffBitmapEncoder();
                case ImageFormats.IF_PNG: return new PngBitmapEncoder();
                case ImageFormats.IF_WMP: return new WmpBitmapEncoder();
                default: return new JpegBitmapEncoder();
            }
        }
    }
}
