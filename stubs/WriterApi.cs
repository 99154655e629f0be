// A plain stand-in for the blog editor's WindowsLive.Writer.Api assembly, holding only the
// members that the plug-in calls; the editor itself is the program that loads the plug-in.
using System;
using System.Windows.Forms;

namespace WindowsLive.Writer.Api
{
    public class WriterPluginAttribute : Attribute
    {
        public WriterPluginAttribute(String id, String name)
        {
        }

        public String ImagePath { get; set; }
        public String Description { get; set; }
        public String PublisherUrl { get; set; }
        public bool HasEditableOptions { get; set; }
    }

    public class InsertableContentSourceAttribute : Attribute
    {
        public InsertableContentSourceAttribute(String menuText)
        {
        }
    }

    // The plug-in's stored options, handed in by the editor.
    public interface IProperties
    {
        Int32 GetInt(String name, Int32 defaultValue);
        void SetInt(String name, Int32 value);
        bool GetBoolean(String name, bool defaultValue);
        void SetBoolean(String name, bool value);
    }

    public abstract class ContentSource
    {
        public virtual void Initialize(IProperties pluginOptions)
        {
        }

        public abstract DialogResult CreateContent(IWin32Window dialogOwner, ref string content);

        public virtual void EditOptions(IWin32Window dialogOwner)
        {
        }
    }
}
