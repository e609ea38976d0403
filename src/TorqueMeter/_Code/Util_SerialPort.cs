using Message_Box;
using System.Windows.Forms;

namespace Serial_Port
{
    // struct
    public struct COMPORT
    {
        public string COM_Name;
        public string Device_Name;
        public string Device_ID;
        public Serial_Type Type;
    };
    
    public enum Serial_Type
    {
        None,
        Normal,
        USB_Serail,
        BlueTooth
    }
}
