// The start: does the blog editor's part for the plug-in and prints what the editor would insert.
using System;
using ClipboardCapture;
using WindowsLive.Writer.Api;

static class Program
{
    static void Main(String[] args)
    {
        Plugin plugin = new Plugin();
        plugin.Initialize(new MemoryProperties());
        if (args.Length > 0 && args[0] == "options")
        {
            plugin.EditOptions(null);
        }
        String content = null;
        plugin.CreateContent(null, ref content);
        Console.WriteLine(content);
    }
}
