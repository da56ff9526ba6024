/*
 * Holds preferences (connection type, login, culture, window position and size, firmware, history
 * entries and hidden tab names) in an object marked serializable, whose constructor fills in
 * defaults.
 */
using System;
using System.Collections.Generic;

namespace SydaLinProgram
{
    [Serializable]
    public class SellezoConfigPref
    {
        public Communication.CommType m_CommType;
        public string m_User;
        public string m_Password;
        public string m_Culture;

        public int m_XPos;
        public int m_YPos;
        public int m_Width;
        public int m_Height;

        public string m_Firmware;

        public string[] m_History;
        public List<string> HiddenTabs { get; set; }

        /// <summary>
        /// A new instance starts with Telnet, empty strings, culture "En", an 800 by 600 window at
        /// 0,0 and empty collections, so none of its fields is null.
        /// </summary>
        public SellezoConfigPref()
        {
            m_CommType = Communication.CommType.Telnet;
            m_User = "";
            m_Password = "";
            m_Culture = "En";
            m_XPos = 0;
            m_YPos = 0;
            m_Width = 800;
            m_Height = 600;
            m_Firmware = "";
            m_History = new string[]{};
            HiddenTabs = new List<string>();
        }
    }
}
