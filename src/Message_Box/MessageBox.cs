/*
 * Declares message-box options: the button set to show, which button is the default, a dialog or
 * normal display style, and the icon.
 */
using System.Windows.Forms;

namespace Message_Box
{
    public enum BoxButton
    {
        OK,
        YesNo,
        YesNoCancel,
        OKCancel
    };
    
    public enum Default_Button
    {
        First,
        Second,
        Third
    };
    
    public enum DispStyle
    {
        Dialog,
        Normal
    };
    
    public enum MessageIcon
    {
        Information,
        Exclamation,
        Stop,
        Question
    };
}
