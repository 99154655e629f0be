using System;
using System.Linq;
using System.Text;
using WindowsLive.Writer.Api;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;

namespace ClipboardCapture
{
    [WriterPlugin("d0969b32-1be4-4563-936c-5142ba80dc2f", "Clipboard Capture", 
                    ImagePath="writer.png",
                    Description = "Allows you to insert an image from your clipboard and define the name of the image",
                    PublisherUrl = "http://dev.publisher.example",
                    HasEditableOptions=  true)]
    [InsertableContentSource("Clipboard Image")]
    public class Plugin : ContentSource
    {
        private Settings defaultsettings;
        //SetUp The Plugin
        public override void Initialize(IProperties pluginOptions)
        {
            base.Initialize(pluginOptions);
            // Settings wraps the plugin's stored options, so later changes made through
            // EditOptions are seen by CreateContent without reloading.
            defaultsettings = new Settings(pluginOptions);
        }

        //Main Body Of the Plugin
        public override DialogResult CreateContent(IWin32Window dialogOwner, ref string content)
        {
            // set up image path
            string imageFolder = Path.GetTempPath() + "SYSAREX\\";
            //do some inital setup
            content = "";
            //if the clipboard is not null 
            if (Clipboard.GetDataObject() != null)
            {
                // The clipboard is read again here, so the object checked for null above and the
                // one used below come from separate calls.
                IDataObject data = Clipboard.GetDataObject();
                //And it contains an image
                if (data.GetDataPresent(DataFormats.Bitmap))
                {
                    //show the description dialog
                    DialogResult dr;
                    using (frmFileName imgdescription = new frmFileName(defaultsettings))
                    {
                        //check that the form was actually returned - 
                        dr = imgdescription.ShowDialog();
                        // Nothing is saved or inserted unless the dialog returns OK; on cancel
                        // content stays empty and the method returns the dialog's result.
                        if (dr == DialogResult.OK)
                        {
                            // create a new image folder if one does not exist        
                                if (!Directory.Exists(imageFolder))
                                {
                                    // CreateDirectory is only reached when the folder is missing,
                                    // so repeated inserts reuse the same temp subfolder and a file
                                    // with the same name is overwritten.
                                    Directory.CreateDirectory(imageFolder);
                                }
                            //check settings if SEO - get the new filename - otherwise default
                                string filename = defaultsettings.UseSEOFilenames ? MakeSEOFormat(imgdescription.FileName) : imgdescription.FileName;

                            //add the wanted filename to the folder path     
                                imageFolder +=filename;
                            //add file format to end of filename - jpg or gif
                                imageFolder +=".";
                                // The format's ToString supplies the extension, so Jpeg gives
                                // "name.Jpeg" and Gif gives "name.Gif"; the folder path is reused
                                // as the full file path from here on.
                                imageFolder +=imgdescription.FileFormat;
                            //get the image
                            Image image = (Image)data.GetData(DataFormats.Bitmap, true);
                            //check if the image is a JPEG
                                if (imgdescription.FileFormat == ImageFormat.Jpeg)
                                {
                                    //if we are using a custom file quality we need to save the file with some extra options
                                    if (imgdescription.UseCustomImageQuality)
                                    {
                                        ImageCodecInfo encoder = null;
                                        //EncoderParameter
                                        System.Drawing.Imaging.Encoder myEncoder =System.Drawing.Imaging.Encoder.Quality;
                                        // The quality value goes into the encoder as given, so the
                                        // JPEG is written with whatever number the dialog
                                        // supplies.
                                        EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder,imgdescription.ImageQuality);
                                        //Codec for saving image as jpeg
                                        ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
                                        // in this case we will use jpg or jpeg.
                                        EncoderParameters myEncoderParameters = new EncoderParameters(1);
                                        myEncoderParameters.Param[0] = myEncoderParameter;
                                        for (int i = 0; i < codecs.Length; i++)
                                        {
                                            // The encoder is found by MIME type; if none matches,
                                            // encoder stays null when passed to Save below.
                                            if (codecs[i].MimeType == "image/jpeg")
                                            {
                                                encoder = codecs[i];
                                                break;
                                            }
                                        }
                                        // The bitmap is fetched from the clipboard a second time
                                        // here, replacing the copy taken above, before saving with
                                        // the quality setting.
                                        image = (Image)data.GetData(DataFormats.Bitmap, true);
                                        image.Save(imageFolder, encoder,myEncoderParameters);
                                    }
                                    //otherwise just save to the destination file
                                    else
                                    {
                                      image.Save(imageFolder, imgdescription.FileFormat);
                                    }
                                }
                                else
                                {
                                    image.Save(imageFolder, imgdescription.FileFormat);
                                }
                            image.Dispose();
                            //Insert the image into the blog post with a file url
                            //this requires the local file privileges to be set accordinlgy
                            content = String.Format("<img src=\"file://{0}\" alt=\"{1}\" />", WebUtility.HtmlEncode(imageFolder), WebUtility.HtmlEncode(imgdescription.AltText));
                        }
                        else
                        {
                            return dr;
                        }
                    }
                }
                //otherwise
                else
                {
                    //tell the user that their clipboard was not an image
                    MessageBox.Show("Sorry, your clipboard is not an image.", "Big Fat Hairy Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            //otherwise tell the user their clipboard was empty
            else
            {
                // Empty and non-image clipboards only show a message and leave content empty; the
                // caller still gets OK.
                MessageBox.Show("Sorry, your clipboard is empty.", "Big Fat Hairy Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            //return the okay
            return System.Windows.Forms.DialogResult.OK;
        }
        //function to check the filename and replace all spaces with -'s
        private string MakeSEOFormat(string filename)
        {
            // Only spaces become hyphens, so "my photo 1" gives "my-photo-1"; other characters
            // pass through unchanged.
            return filename.Replace(" ", "-");
        }
        public override void EditOptions(IWin32Window dialogOwner)
        {
            // The options form receives the same Settings instance, so anything it writes goes
            // straight into the plugin's stored properties.
            using (frmOptions optionsform = new frmOptions(defaultsettings))
            {
                optionsform.ShowDialog();
            }
        }
    }
}
