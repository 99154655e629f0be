/*
 * Stores two plugin options, a format number and the SEO-filename switch, in the host's
 * IProperties under fixed keys; Plugin builds it in Initialize and hands it to both dialogs.
 */
using System;
using WindowsLive.Writer.Api;
namespace ClipboardCapture
{
    public class Settings
    {
        const String FORMAT = "FORMAT";
        const String SEO = "SEO";
        private readonly IProperties m_properties;
        public Settings(IProperties properties)
        {
            m_properties = properties;
        }

        public Int32 Format
        {
            get
            {
                // Returns 0 until a value has been saved.
                return m_properties.GetInt(FORMAT, 0);
            }
            set
            {
                m_properties.SetInt(FORMAT, value);
            }
        }

        public bool UseSEOFilenames
        {
            get
            {
                // Defaults to true, so spaces become hyphens unless turned off.
                return m_properties.GetBoolean(SEO, true);
            }
            set
            {
                m_properties.SetBoolean(SEO, value);
            }
        }
    }
}
