using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class OutputTests
{
    /// <summary>Answers the save dialog: picks the filter (1-based, as FilterIndex), types the name, clicks Save.</summary>
    static void SaveAs(ChartHost host, int filter, string path)
    {
        ChartHost.AnswerDialog(host.Chart.SaveToFile, d =>
        {
            var boxes = d.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).ToArray();
            boxes[1].SelectedIndex = filter - 1;
            boxes[0].Text = path;
            d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
        });
    }

    static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "timechart-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void SaveToFileWritesTheChartInTheChosenFormat()
    {
        using (var host = new ChartHost())
        {
            host.AddCurve("T1", Color.Red, 5.0);
            string dir = TempDir();
            var formats = new[] { Tuple.Create(1, "bmp", ImageFormat.Bmp), Tuple.Create(2, "jpg", ImageFormat.Jpeg),
                                  Tuple.Create(5, "gif", ImageFormat.Gif), Tuple.Create(6, "png", ImageFormat.Png),
                                  Tuple.Create(7, "tiff", ImageFormat.Tiff) };
            foreach (var f in formats)
            {
                string path = Path.Combine(dir, "chart." + f.Item2);
                SaveAs(host, f.Item1, path);
                using (var image = Image.FromFile(path))
                {
                    Assert.Equal(f.Item3.Guid, image.RawFormat.Guid);
                    Assert.Equal(host.Plot.Size, image.Size);
                }
            }

            // Metafiles: libgdiplus records none, so the file is written but stays empty under Mono.
            string emf = Path.Combine(dir, "chart.emf");
            SaveAs(host, 4, emf);
            Assert.True(File.Exists(emf));

            // A cancelled dialog writes nothing.
            ChartHost.AnswerDialog(host.Chart.SaveToFile, d => d.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick());
            Assert.Equal(6, Directory.GetFiles(dir).Length);
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void SavedImageShowsTitleAndColours()
    {
        using (var host = new ChartHost())
        {
            host.AddCurve("T1", Color.Red, 5.0);
            host.Chart.BackGroundColor = Color.FromArgb(200, 220, 240);
            host.Chart.CanvasColor = Color.FromArgb(250, 240, 200);
            host.Chart.Title = "Boiler house";
            string dir = TempDir();
            string titled = Path.Combine(dir, "titled.png"), plain = Path.Combine(dir, "plain.png");
            SaveAs(host, 6, titled);
            host.Chart.TitleEnabled = false;
            host.Chart.TimeLabelsEnabled = false;
            SaveAs(host, 6, plain);

            using (var a = new Bitmap(titled))
            using (var b = new Bitmap(plain))
            {
                Assert.Equal(host.Chart.BackGroundColor.ToArgb(), a.GetPixel(1, 1).ToArgb());
                Assert.Equal(host.Chart.CanvasColor.ToArgb(), a.GetPixel(a.Width / 2, a.Height / 3).ToArgb());
                // Dark pixels in the middle of the band above the plot.
                Func<Bitmap, int> titleInk = bmp => Enumerable.Range(0, 28).Sum(y => Enumerable.Range(bmp.Width / 3, bmp.Width / 3)
                    .Count(x => bmp.GetPixel(x, y).GetBrightness() < 0.3f));
                Assert.True(titleInk(a) > 20);
                Assert.Equal(0, titleInk(b));
                // The time range row starts at the left edge, left of the bottom axis labels.
                Func<Bitmap, int> timeInk = bmp => Enumerable.Range(bmp.Height - 45, 21).Sum(y => Enumerable.Range(0, 40)
                    .Count(x => bmp.GetPixel(x, y).GetBrightness() < 0.3f));
                Assert.True(timeInk(a) > 10);
                Assert.Equal(0, timeInk(b));
                // The printed legend: each curve's line in its colour along the bottom.
                Func<Bitmap, int> legendInk = bmp => Enumerable.Range(bmp.Height - 20, 20).Sum(y => Enumerable.Range(0, 40)
                    .Count(x => bmp.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()));
                Assert.True(legendInk(b) > 5);
            }
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void PrintOpensThePrintPreview()
    {
        using (var host = new ChartHost())
        {
            host.AddCurve("T1", Color.Red, 5.0);
            Form preview = null;
            // Under Mono the preview finds no printer: it may say so in a message box and shows no page.
            ChartHost.AnswerDialog(host.Chart.Print, d => { preview = d; d.Close(); });
            Assert.IsType<PrintPreviewDialog>(preview);
        }
    }

    [Fact]
    public void CopyToClipBoardPutsAnImageOnTheClipboard()
    {
        using (var host = new ChartHost())
        {
            host.AddCurve("T1", Color.Red, 5.0);
            Clipboard.SetText("before");
            Assert.False(Clipboard.ContainsImage());
            host.Chart.CopyToClipBoard();
            // Under Mono the image itself cannot be read back in-process (GetImage gives null).
            Assert.True(Clipboard.ContainsImage());
            Assert.False(Clipboard.ContainsText());
        }
    }
}
