/*
 * Declares serial-port data: COMPORT describes one port and its Serial_Type, and the EventArgs
 * subclasses carry port-list changes, abort messages, CTS state, or bare receive and CD notices.
 */
using Message_Box;
using System;
using System.Windows.Forms;

namespace Serial_Port
{
    // struct
    public struct COMPORT
    {
        public string COM_Name;
        public string Device_Name;
        public string Device_ID;
        /// <summary>
        /// A default COMPORT gets None here, since None is the enum's zero value.
        /// </summary>
        public Serial_Type Type;
    };
    
    public enum Serial_Type
    {
        None,
        Normal,
        USB_Serail,
        BlueTooth
    }

    // event arguments
    public class PortChangeEventArgs : EventArgs
    {
        public COMPORT[] NewPort;
    }

    public class AbortEventArgs : EventArgs
    {
        public string Message;
    }

    public class ReceiveEventArgs : EventArgs
    {
    }

    public class CTSEventArgs : EventArgs
    {
        public bool Flag;
    }

    public class CDEventArgs : EventArgs
    {
    }
}
