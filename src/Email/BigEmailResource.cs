/*
 * Wraps PNG image bytes in a memory stream the object owns and exposes them as a LinkedResource
 * with a new GUID content ID. An HTML body can then refer to the image as cid:<ContentId>. Both
 * constructors copy the image, so the caller's object can be disposed separately.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Net.Mime;

namespace MiscLib.Email
{
    public class BigEmailResource : IDisposable
    {
        internal bool _disposed = false;
        private MemoryStream MS { get; set; }

        public LinkedResource LR { get; set; }
        /// <summary>
        /// ToArray copies the whole buffer whatever the Position is, and the new stream starts at
        /// zero. The bytes must already be PNG.
        /// </summary>
        public BigEmailResource(MemoryStream ImageStream)
        {
            this.MS = new MemoryStream(ImageStream.ToArray());
            LR = new LinkedResource(this.MS, new ContentType("image/png"));
            LR.ContentId = Guid.NewGuid().ToString();
        }


        public BigEmailResource(Image SrcImage)
        {
            this.MS = new MemoryStream();
            SrcImage.Save(this.MS, System.Drawing.Imaging.ImageFormat.Png);
            // Rewind after saving; otherwise the resource would be read from the end and come out
            // empty.
            this.MS.Seek(0L, SeekOrigin.Begin);
            LR = new LinkedResource(this.MS, new ContentType("image/png"));
            LR.ContentId = Guid.NewGuid().ToString();
        }

        public void Dispose()
        {
            this.MS.Close();
            this.Dispose(true);
        }

        public virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free any other managed objects here.
            }
            if (!this._disposed)
            {
                LR?.Dispose();
                this.MS?.Dispose();
            }
            _disposed = true;
        }
    }
}
