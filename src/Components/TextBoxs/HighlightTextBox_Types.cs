/*
 * Two-value enum: NewValue is 0 and ChangeValue is 1.
 */
namespace MiscLib.Components.TextBoxs
{
    public enum HighlightTextBox_Types { NewValue, ChangeValue };
}
