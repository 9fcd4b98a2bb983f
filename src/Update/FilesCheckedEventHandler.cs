/*
 * Declares a callback signature that passes a sender and an UpdateFilesEventArgs payload.
 */
namespace MiscLib.Update
{
    public delegate void FilesCheckedEventHandler(object sender, UpdateFilesEventArgs e);
}
