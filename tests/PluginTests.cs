// Runs the plug-in as the blog editor does, with the clipboard filled by xclip and each dialog
// answered by a Timer.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClipboardCapture;
using WindowsLive.Writer.Api;
using Xunit;

public class PluginTests
{
    private static readonly String Folder = Path.GetTempPath() + "SYSAREX\\";

    public PluginTests()
    {
        // Each test starts with no saved images.
        foreach (String file in Directory.GetFiles(Path.GetTempPath(), "SYSAREX*"))
        {
            File.Delete(file);
        }
    }

    private static void Copy(String type, byte[] data)
    {
        String file = Path.GetTempFileName();
        File.WriteAllBytes(file, data);
        Process.Start("xclip", "-selection clipboard -t " + type + " -i " + file).WaitForExit();
    }

    private static void CopyImage(Int32 width, Int32 height)
    {
        using (Bitmap bitmap = new Bitmap(width, height))
        using (MemoryStream png = new MemoryStream())
        {
            // A busy pattern, so that the JPEG quality changes the file's size.
            for (Int32 i = 0; i < width * height; i++)
            {
                bitmap.SetPixel(i % width, i / width, Color.FromArgb(i * 37 % 256, i * 91 % 256, i % 256));
            }
            bitmap.Save(png, ImageFormat.Png);
            Copy("image/png", png.ToArray());
        }
    }

    // Answers the next dialog that opens: ANSWER sets its controls, then RESULT closes it.
    private static void Answer(DialogResult result, Action<Form> answer)
    {
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += delegate
        {
            if (Application.OpenForms.Count > 0)
            {
                timer.Stop();
                Form form = Application.OpenForms[0];
                answer(form);
                form.DialogResult = result;
            }
        };
        timer.Start();
    }

    private static Plugin Start(IProperties store)
    {
        Plugin plugin = new Plugin();
        plugin.Initialize(store);
        return plugin;
    }

    // Inserts the clipboard's image, its file-name dialog answered with NAME, the alt text ALT
    // and whatever ANSWER sets.
    private static String Insert(Plugin plugin, String name, DialogResult result, Action<Form> answer)
    {
        Answer(result, form =>
        {
            form.Controls["txtFileName"].Text = name;
            form.Controls["txtAltText"].Text = "Say \"cheese\"";
            answer(form);
        });
        String content = null;
        Assert.Equal(result, plugin.CreateContent(null, ref content));
        return content;
    }

    [Fact]
    public void InsertsTheClipboardImageAsAHyphenatedJpeg()
    {
        CopyImage(40, 30);
        String content = Insert(Start(new MemoryProperties()), "my photo 1", DialogResult.OK, form => ((ComboBox)form.Controls["cboFormat"]).SelectedIndex = 0);
        String path = Folder + "my-photo-1.Jpeg";
        Assert.Equal("<img src=\"file://" + path + "\" alt=\"Say &quot;cheese&quot;\" />", content);
        using (Image image = Image.FromFile(path))
        {
            Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
            Assert.Equal(new Size(40, 30), image.Size);
        }
    }

    [Fact]
    public void TellsTheUserTheClipboardHoldsNoImage()
    {
        Copy("UTF8_STRING", Encoding.UTF8.GetBytes("some text"));
        String message = null;
        Answer(DialogResult.OK, form => message = (String)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
        String content = null;
        Assert.Equal(DialogResult.OK, Start(new MemoryProperties()).CreateContent(null, ref content));
        Assert.Equal("Sorry, your clipboard is not an image.", message);
        Assert.Equal("", content);
    }

    [Fact]
    public void OptionsAreStoredOnOkOnlyAndUsedByTheNextInsert()
    {
        MemoryProperties store = new MemoryProperties();
        Plugin plugin = Start(store);
        Form options = null;
        Action<Form> gifWithoutSeo = form =>
        {
            options = form;
            ((ComboBox)form.Controls["cboFormat"]).SelectedIndex = 1;
            ((CheckBox)form.Controls["chkSEO"]).Checked = false;
        };
        Answer(DialogResult.Cancel, gifWithoutSeo);
        plugin.EditOptions(null);
        Assert.Equal(-1, store.GetInt("FORMAT", -1));
        Answer(DialogResult.OK, gifWithoutSeo);
        plugin.EditOptions(null);
        Assert.True(options.IsDisposed);
        Assert.Equal(1, store.GetInt("FORMAT", -1));
        Assert.False(store.GetBoolean("SEO", true));

        CopyImage(20, 10);
        Int32 preset = -1;
        Insert(plugin, "NAME WITH SPACES", DialogResult.OK, form => preset = ((ComboBox)form.Controls["cboFormat"]).SelectedIndex);
        Assert.Equal(1, preset);
        using (Image image = Image.FromFile(Folder + "NAME WITH SPACES.Gif"))
        {
            Assert.Equal(ImageFormat.Gif.Guid, image.RawFormat.Guid);
        }
    }

    [Fact]
    public void CancelSavesNothingAndCustomJpegQualityGoesThroughTheEncoder()
    {
        CopyImage(120, 90);
        Plugin plugin = Start(new MemoryProperties());
        Assert.Equal("", Insert(plugin, "cancelled", DialogResult.Cancel, form => { }));
        Assert.False(File.Exists(Folder + "cancelled.Jpeg"));
        foreach (Int32 quality in new[] { 5, 95 })
        {
            Insert(plugin, "quality " + quality, DialogResult.OK, form =>
            {
                ((CheckBox)form.Controls["chkCustomQuality"]).Checked = true;
                ((NumericUpDown)form.Controls["nudQuality"]).Value = quality;
            });
        }
        Assert.True(new FileInfo(Folder + "quality-5.Jpeg").Length < new FileInfo(Folder + "quality-95.Jpeg").Length);
    }
}
