// A stand-in for the system clipboard, as Mono's Windows Forms on X11 keeps only text there.
// It is declared in the global namespace, so it is found before the Clipboard that a file's
// `using System.Windows.Forms;` imports: Plugin.cs's Clipboard.GetDataObject() reaches it
// unchanged, and built against the real host, without stubs/, uses the system clipboard again.
// It reads the X clipboard through the xclip program.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

public static class Clipboard
{
    public static IDataObject GetDataObject()
    {
        byte[] targets = Read("TARGETS");
        // Nothing owns the clipboard when xclip can't list its targets.
        if (targets == null)
        {
            return null;
        }
        if (Encoding.ASCII.GetString(targets).Contains("image/png"))
        {
            return new DataObject(DataFormats.Bitmap, new Bitmap(new MemoryStream(Read("image/png"))));
        }
        byte[] text = Read("UTF8_STRING") ?? new byte[0];
        return new DataObject(DataFormats.Text, Encoding.UTF8.GetString(text));
    }

    // The clipboard's content for one target, or null when xclip fails.
    private static byte[] Read(String target)
    {
        ProcessStartInfo start = new ProcessStartInfo("xclip", "-selection clipboard -o -t " + target);
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        using (Process xclip = Process.Start(start))
        {
            MemoryStream output = new MemoryStream();
            xclip.StandardOutput.BaseStream.CopyTo(output);
            xclip.WaitForExit();
            return xclip.ExitCode == 0 ? output.ToArray() : null;
        }
    }
}
