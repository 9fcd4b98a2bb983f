namespace MiscLib.Update
{
    /// <summary>
    /// Downloas events Handler
    /// </summary>
    /// <param name="sender">Object sender</param>
    /// <param name="e">Download Event Args</param>
    /// <remarks>
    /// protected void SetDataDownloadEventInfo(DownloadEventArgs e)
    /// void OnDataDownloadEvent(object sender, DownloadEventArgs e)
    /// OnDataDownloadEvent += new DownloadEventHandler(this.OnDataDownloadEvent);
    /// </remarks>
    public delegate void DownloadEventHandler(object sender, DownloadEventArgs e);
}
