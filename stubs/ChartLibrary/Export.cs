// Stand-in for the charting library used by part 006 (libTeeChart), not the library itself:
// image export of the chart to a file or the clipboard, painted through the same pipeline as
// the screen. Written from the callers in part 006 only.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Steema.TeeChart.Export
{
	public class Exports
	{
		internal Exports(TChart owner) { Image = new ImageExport(owner); }
		public ImageExport Image { get; }
	}

	public class ImageExport
	{
		internal ImageExport(TChart owner)
		{
			PNG = new PNGFormat(owner);
			Bitmap = new BitmapFormat(owner);
			JPEG = new JPEGFormat(owner);
			Metafile = new MetafileFormat(owner);
			GIF = new GIFFormat(owner);
			TIFF = new TIFFFormat(owner);
		}

		public PNGFormat PNG { get; }
		public BitmapFormat Bitmap { get; }
		public JPEGFormat JPEG { get; }
		public MetafileFormat Metafile { get; }
		public GIFFormat GIF { get; }
		public TIFFFormat TIFF { get; }
	}

	/// <summary>An image format; Width and Height default to the control's size.</summary>
	public abstract class ImageExportFormat
	{
		protected readonly TChart Owner;

		protected ImageExportFormat(TChart owner) { Owner = owner; }

		public int Width { get; set; }
		public int Height { get; set; }

		internal Bitmap Render()
		{
			return Owner.Chart.Render(Width > 0 ? Width : Owner.Width, Height > 0 ? Height : Owner.Height);
		}

		internal abstract ImageFormat Format { get; }

		public virtual void Save(string fileName)
		{
			using (Bitmap bmp = Render())
				bmp.Save(fileName, Format);
		}
	}

	public class PNGFormat : ImageExportFormat
	{
		internal PNGFormat(TChart owner) : base(owner) { }
		internal override ImageFormat Format { get { return ImageFormat.Png; } }

		/// <summary>The clipboard keeps the image, so it is not disposed here.</summary>
		public void CopyToClipboard()
		{
			Clipboard.SetImage(Render());
		}
	}

	public class BitmapFormat : ImageExportFormat
	{
		internal BitmapFormat(TChart owner) : base(owner) { }
		internal override ImageFormat Format { get { return ImageFormat.Bmp; } }
	}

	public class JPEGFormat : ImageExportFormat
	{
		internal JPEGFormat(TChart owner) : base(owner) { }
		internal override ImageFormat Format { get { return ImageFormat.Jpeg; } }

		/// <summary>0 to 100.</summary>
		public int Quality { get; set; } = 95;

		public override void Save(string fileName)
		{
			ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
			using (Bitmap bmp = Render())
			using (var parameters = new EncoderParameters(1))
			{
				parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)Quality);
				bmp.Save(fileName, codec, parameters);
			}
		}
	}

	/// <summary>Writes an enhanced metafile with the chart painted into it.</summary>
	public class MetafileFormat : ImageExportFormat
	{
		internal MetafileFormat(TChart owner) : base(owner) { }
		internal override ImageFormat Format { get { return ImageFormat.Emf; } }

		public EmfType EMFFormat { get; set; } = EmfType.EmfPlusDual;

		public override void Save(string fileName)
		{
			int w = Width > 0 ? Width : Owner.Width, h = Height > 0 ? Height : Owner.Height;
			using (Graphics reference = Owner.CreateGraphics())
			{
				IntPtr hdc = reference.GetHdc();
				try
				{
					using (var meta = new System.Drawing.Imaging.Metafile(fileName, hdc, new Rectangle(0, 0, w, h), MetafileFrameUnit.Pixel, EMFFormat))
					using (Graphics g = Graphics.FromImage(meta))
						Owner.Chart.PaintOffScreen(g, w, h);
				}
				finally
				{
					reference.ReleaseHdc(hdc);
				}
			}
		}
	}

	public class GIFFormat : ImageExportFormat
	{
		internal GIFFormat(TChart owner) : base(owner) { }
		internal override ImageFormat Format { get { return ImageFormat.Gif; } }
	}

	public class TIFFFormat : ImageExportFormat
	{
		internal TIFFFormat(TChart owner) : base(owner) { }
		internal override ImageFormat Format { get { return ImageFormat.Tiff; } }
	}
}
