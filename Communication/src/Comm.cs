/*
 * Carries text between the application and a device over TCP or a serial port, buffers what
 * arrives and logs the traffic. Comm is the shared core: it holds the receive buffer guarded by
 * zamek, the log file and LogData event, the mode with its ModeChanged callback, and the storage
 * directory for the XML preferences. Telnet and Serial implement IComm and each holds a Comm: Open
 * sets the mode and opens Comm's log, Write sends and logs through Comm.Write, and the receive
 * path feeds Comm.DataReceived. Telnet receives on a 10 ms timer and Serial on the port's
 * DataReceived event; callers then poll the buffer with Compare, Peek or Get. SerialSettings moves
 * Serial preferences between WinForms combo boxes and its static m_Serial, which must be set
 * before those helpers run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

using CommonUtils;

namespace Communication
{
    /// <summary>
    /// Connection states passed to ModeChanged. Disconnected is 0, the default of an unset Mode
    /// field, so a new Comm reports Disconnected until SetMode runs. Telnet and Serial go through
    /// Connecting to Connected, or on failure report ErrorConnecting and then Disconnected straight
    /// after.
    /// </summary>
    public enum Mode
    {
        Disconnected = 0,
        Connecting,
        ErrorConnecting,
        Connected,
    }

    /// <summary>
    /// Callback type for ModeChanged; SetMode invokes it synchronously on whatever thread called
    /// SetMode.
    /// </summary>
    public delegate void OnModeChanged(Mode Mode);

    #region   COMM

    /// <summary>
    /// Bit flags for m_SaveLogMode, tested with bitwise AND: File (2) enables the log file, TextBox
    /// (1) enables the LogData event, Both is 3 and None is 0. They are static fields, not
    /// constants, so code can reassign them at run time.
    /// </summary>
    public class LogMode
    {
        public static int None = 0;
        public static int TextBox = 0x0001;
        public static int File = 0x0002;
        public static int Both = File + TextBox;
    }

    /// <summary>
    /// Append reuses one Log.txt across sessions; Separate makes InitLog create a new file named
    /// from the current tick count on every open.
    /// </summary>
    public enum LogFileMode
    {
        Append = 0,
        Separate = 1
    }

    
    /// <summary>
    /// Preferences for Comm, written to CommPref.xml in the storage directory by SaveSettings and
    /// read back by LoadSettings; the constructor turns capture on and selects Append mode.
    /// </summary>
    [Serializable]
    public class CommPref 
    { 
        /// <summary>
        /// When false, Open skips InitLog, so no log file is opened and WriteLog writes nothing to
        /// a file, though it can still raise LogData.
        /// </summary>
        public bool m_CaptureLog;
        public LogFileMode m_LogFileMode;

        public CommPref()
        {
            m_CaptureLog = true;
            m_LogFileMode = LogFileMode.Append;
        }
    }

    /// <summary>
    /// Receives data through DataReceived from whichever transport is active, holds it in the input
    /// string until Get or Flush clears it, and writes traffic to a log file and to the LogData
    /// event as m_SaveLogMode selects.
    /// </summary>
    public class Comm
    {
        protected const string m_IniFileName = "CommPref.xml";
        protected const string m_LogFileName = "Log.txt";

        /// <summary>
        /// Directory holding CommPref.xml, the transport XML files and the log. Paths are built by
        /// appending a backslash and a file name, so the value is stored without a trailing
        /// backslash when set through StorageDir.
        /// </summary>
        public string m_StorageDir;
        public OnModeChanged ModeChanged;

        /// <summary>
        /// Changed only by SetMode and read through the Mode property.
        /// </summary>
        private Mode m_Mode;
        private TextBox m_LogTextBox;
        public int m_SaveLogMode;
        private TextWriter m_LogWriter;
        private Stream m_LogStream;
        public delegate void OnLogData(string Data);
        public delegate void SetTextCallback(string Text);
        /// <summary>
        /// Raised by WriteLog with the data alone, without the direction prefix, when the TextBox
        /// bit of m_SaveLogMode is set. Handlers run on the thread that logged, which for received
        /// data is the transport's receive thread.
        /// </summary>
        private event OnLogData m_LogData;

        public event OnLogData LogData
        {
            add { m_LogData += value; }
            remove { m_LogData -= value; }
        }
        /// <summary>
        /// Receive buffer: DataReceived appends, Get and Flush clear it, and Compare and Peek read
        /// a snapshot. Every access takes zamek, because data arrives on a timer or serial-port
        /// thread while callers read from another thread.
        /// </summary>
        private string input = "";
        /// <summary>
        /// One lock shared by the receive buffer and the log writer, so CloseLog cannot dispose the
        /// writer while WriteLog is using it.
        /// </summary>
        private object zamek = new object();

        public string m_HostText;
        public string m_Host;

        private CommSettings m_CommSettings;

        public CommPref m_Preferences;

        public bool m_DoNotClose;

        /// <summary>
        /// The active transport. Telnet and Serial check its type to decide whether their settings
        /// methods may overwrite m_HostText and m_Host.
        /// </summary>
        public IComm m_CommObject;

        //--

        public Comm()
        {
            // Logging defaults to both file and event. m_Preferences stays null here, so
            // LoadSettings must run before Open, which reads it.
            m_HostText = "";
            m_Host = "";
            m_LogTextBox = null;
            m_SaveLogMode = LogMode.Both;
            m_DoNotClose = false;
        }

        /// <summary>
        /// Create Base Comm Object
        /// </summary>
        /// <param name="Comm">Base Comm Object to copy</param>
        public Comm(Comm Comm)
        {
            // Copies references, not contents: the new object shares the settings control, the
            // mode callback, the LogData handlers and the same CommPref instance with the source,
            // so a preference change made through one is seen by both. The buffer, mode, log
            // stream and host strings are not copied, so the copy starts Disconnected with an
            // empty buffer, no open log and null m_Host and m_HostText.
            m_CommSettings = Comm.m_CommSettings;
            m_LogTextBox = Comm.m_LogTextBox;
            m_StorageDir = Comm.m_StorageDir;
            ModeChanged = Comm.ModeChanged;
            m_LogTextBox = Comm.m_LogTextBox;
            m_LogData = Comm.m_LogData;
            m_Preferences = Comm.m_Preferences;
            m_SaveLogMode = Comm.m_SaveLogMode;
        }

        //---------

        public string StorageDir
        {
            get { return m_StorageDir; }
            // Strips one trailing backslash so that path concatenation gives a single separator:
            // C:\data\ becomes C:\data. A null value throws NullReferenceException at EndsWith.
            set
            {
                if (value.EndsWith("\\"))
                    m_StorageDir = value.Substring(0, value.Length - 1);
                else
                    m_StorageDir = value;
            }
        }

        public Mode Mode
        {
            get { return m_Mode; }
        }

        /// <summary>
        /// Set Com object.
        /// </summary>
        /// <param name="comm"></param>
        public void SetCommObject( IComm comm )
        {
            // Only stores the reference; the transport's settings still have to be loaded
            // separately.
            m_CommObject = comm;
        }

        /// <summary>
        /// Initialize communication object.
        /// </summary>
        /// <returns>On TRUE communication is OK, in other cases is something wrong</returns>
        internal bool Open()
        {
            // Reads m_Preferences without a null check, so preferences must be loaded first. The
            // result of InitLog is ignored, so Open returns true even when the log file could not
            // be opened.
            if (m_Preferences.m_CaptureLog == true)
                InitLog();
            return true;
        }

        /// <summary>
        /// Close communication object.
        /// </summary>
        internal void Close()
        {
            // Closes only the log; each transport closes its own socket or port and then calls
            // this.
            CloseLog();
        }

        /// <summary>
        /// Write man.
        /// </summary>
        /// <param name="s">String to write to COM.</param>
        /// <returns>True if success, False... junk!</returns>
        internal bool Write(string s)
        {
            // Logs the outgoing text under a "-->>" marker line with a timestamp, and the appended
            // newline ends the entry; Write("AT") logs "AT\n". It sends nothing itself, because
            // the calling transport does the sending.
            WriteLog(s + "\n", "-->>");
            return true;
        }

        /// <summary>
        /// Write man.
        /// </summary>
        /// <param name="bytes">Bytes to write to COM.</param>
        /// <returns>True if success, False... junk!</returns>
        internal bool Write(byte[] bytes)
        {
            // Records nothing in the log and returns true; both transports call it alongside a
            // byte send.
            return true;
        }

        /// <summary>
        /// Put all goods to one bag.
        /// </summary>
        /// <param name="s">String to copy</param>
        public void DataReceived(string s)
        {
            // Appends under zamek, then logs outside the lock, because WriteLog takes zamek itself
            // for the file part. It is called from the Telnet timer thread or from the serial
            // port's event thread.
            lock (zamek)
            {
                input += s;
            }
            WriteLog(s);
        }

        /// <summary>
        /// Check if buffered data contains magic phrase.
        /// </summary>
        /// <param name="s">Magic phrase...</param>
        /// <returns>True on phrase found... </returns>
        public bool Compare(string s)
        {
            // Takes a snapshot under the lock and searches it outside, so the search does not hold
            // back incoming data. An empty s matches any buffer, since IndexOf of an empty string
            // returns 0.
            string buf; lock (zamek) buf = input; 
            return (buf.IndexOf(s) > -1);
        }

        public bool Compare(string s, bool checkLastCrLf)
        {
            string buf; lock (zamek) buf = input;
            // With checkLastCrLf the buffer must end in "\r\n" before the phrase is searched. A
            // buffer "OK\r\n" with s "OK" gives true and "OK\r" gives false. A buffer shorter than
            // two characters throws IndexOutOfRangeException at the indexer, and the catch turns
            // that into false.
            if(checkLastCrLf)
                try
                {
                    if (buf[buf.Length - 2] != '\r' || buf[buf.Length - 1] != '\n') return false;
                }
                catch { return false; }
            return (buf.IndexOf(s) > -1);
        }

        /// <summary>
        /// Return copy of buffered data
        /// </summary>
        /// <returns></returns>
        public string Peek()
        {
            // Returns the buffer without clearing it. Strings are immutable, so the returned
            // snapshot does not change as more data arrives.
            string buf; lock (zamek) buf = input; 
            return buf;
        }

        /// <summary>
        /// Return all data and drop them (clear internal buffer).
        /// </summary>
        /// <returns>Buffered data.</returns>
        public string Get()
        {
            string buf;
            // Reading and clearing happen under one lock, so each chunk from DataReceived lands
            // either in the returned string or in the emptied buffer and is not lost between the
            // two steps.
            lock (zamek) { buf = input; input = ""; }
            return buf;
        }

        /// <summary>
        /// Drop all data and clear internal buffer.
        /// </summary>
        public void Flush()
        {
            lock (zamek) input = "";
        }

        /// <summary>
        /// Set mode and emit event if registered...  
        /// </summary>
        /// <param name="Mode">New mode</param>
        public void SetMode(Mode Mode)
        {
            // The field is set before the callback runs, so a handler reading Mode sees the new
            // value. With no subscriber, only the field changes.
            m_Mode = Mode;
            if (ModeChanged != null)
                ModeChanged(Mode);
        }

        /// <summary>
        /// Open log file in store dir...
        /// </summary>
        /// <returns>TRUE on succes, another value otherwise</returns>
        public bool InitLog()
        {
            // In Append mode, Log.txt is opened for appending when it exists and created
            // otherwise. In Separate mode each call creates "Log - <ticks>.txt". Every session
            // starts with a dashed header line holding the current time.
            if ((m_SaveLogMode & LogMode.File) > 0)
            {
                try
                {
                    //check for append mode log file
                    if (m_Preferences.m_LogFileMode == LogFileMode.Append)
                    {
                        if (File.Exists(m_StorageDir + "\\" + m_LogFileName))
                        {
                            m_LogStream = new FileStream(m_StorageDir + "\\" + m_LogFileName, System.IO.FileMode.Append);
                        }
                        else
                        {
                            m_LogStream = new FileStream(m_StorageDir + "\\" + m_LogFileName, System.IO.FileMode.Create);
                        }
                    }
                    else
                    {
                        m_LogStream = new FileStream(m_StorageDir + "\\" + string.Format("Log - {0}.txt", DateTime.Now.Ticks), System.IO.FileMode.Create);
                    }

                    m_LogWriter = new StreamWriter(m_LogStream);
                    m_LogWriter.WriteLine("-------------[{0}]---------------", DateTime.Now.ToString());
                }
                catch
                {
                    // On any failure the half-opened stream is closed and both fields are set to
                    // null, so WriteLog then skips the file and CloseLog finds nothing to close;
                    // the method reports false.
                    if (m_LogStream != null)
                        m_LogStream.Close();
                    m_LogStream = null;
                    m_LogWriter = null;
                    return false;
                }
            }
            // Clears the text box only when m_LogTextBox is set; the default constructor leaves it
            // null.
            if ((m_SaveLogMode & LogMode.TextBox) > 0)
            {
                if (m_LogTextBox != null)
                {
                    m_LogTextBox.Text = "";
                }
            }
            return true;
        }

        /// <summary>
        /// Close Log file
        /// </summary>
        /// <returns>TRUE on succes, another value otherwise</returns>
        public bool CloseLog()
        {
            // Returns false only when closing throws. A log that was never opened counts as
            // success.
            if ((m_SaveLogMode & LogMode.File) > 0)
            {
                try
                {
                    // Either field being null means no file was opened, and closing is skipped.
                    // Both are cleared, so later data is not written to the closed file.
                    lock (zamek)
                    if ((m_LogWriter != null) && (m_LogStream != null))
                    {
                        // The writer is closed before the stream so that its buffered text is
                        // flushed into the stream first.
                        m_LogWriter.Close();
                        m_LogStream.Close();
                        m_LogStream.Dispose(); 
                        m_LogWriter = null;
                        m_LogStream = null;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Write data to log.
        /// </summary>
        /// <param name="data">String to write</param>
        public void WriteLog(string data)
        {
            WriteLog(data, null);
        }

        /// <summary>
        /// Write string to log, if necessary emit events
        /// </summary>
        /// <param name="data">String to write</param>
        /// <param name="str">String before string to write to log</param>
        public void WriteLog(string data, string str)
        {
            // The file part and the event part are independent. LogData still fires when the file
            // failed to open or a write threw, because write errors are swallowed here.
            if ((m_SaveLogMode & LogMode.File) > 0)
            {
                try
                {
                    // The receive thread and the UI thread both write here; zamek keeps their
                    // lines apart.
                    lock (zamek)
                    if (m_LogWriter != null)
                    {
                        // With a prefix, the entry is laid out as a blank line, the prefix with a
                        // timestamp and a space, another blank line, the data and a closing
                        // newline. Without a prefix the data is appended as it comes, which suits
                        // received text that arrives split across several calls.
                        if (str != null)
                        {
                            m_LogWriter.WriteLine();
                            m_LogWriter.WriteLine(str + DateTime.Now.ToString() + " ");
                            m_LogWriter.WriteLine();
                        }
                        m_LogWriter.Write(data);
                        if (str != null)
                        {
                            m_LogWriter.WriteLine();
                        }
                        // Flushed on every call, so the file is up to date even if the program
                        // stops before CloseLog.
                        m_LogWriter.Flush();
                    }
                }
                catch
                {
                }
            }

            if ((m_SaveLogMode & LogMode.TextBox) > 0)
            {
                if (m_LogData != null)
                {
                    m_LogData(data);
                }
            }
        }

        /// <summary>
        /// Register object for CommControl...
        /// </summary>
        /// <param name="Settings">Control to be registered</param>
        internal void SetCommSettingsControl(CommSettings Settings)
        {
            // The back-reference is set before LoadSettings, so the control already points at this
            // Comm when it loads.
            m_CommSettings = Settings;
            m_CommSettings.m_Comm = this;
            m_CommSettings.LoadSettings();
        }

        /// <summary>
        /// Load settings for Comm and all objects and if exist.
        /// </summary>
        public void LoadSettings()
        {
            object o = null;
            // Reads CommPref.xml from the storage directory. The "as" cast leaves m_Preferences
            // null when the result is not a CommPref, and that null must not reach Open.
            Serializer.Deserialize(typeof(CommPref), m_StorageDir + "\\" + m_IniFileName, ref o);
            m_Preferences = o  as CommPref;
        }

        /// <summary>
        /// Save settings for Comm and all objects.
        /// </summary>
        internal void SaveSettings()
        {
            // Before preferences have been loaded there is nothing to write, so calling this first
            // leaves CommPref.xml untouched.
            if(m_Preferences == null)
                return;
            Serializer.Serialize(typeof(CommPref), m_StorageDir + "\\" + m_IniFileName, m_Preferences);
        }


    }




    #endregion   COMM

    #region COMM INTERFACE
    /// <summary>
    /// Transport kinds: Telnet is 0 and Serial is 1.
    /// </summary>
    public enum CommType
    {
        Telnet = 0x00,
        Serial
    }

    /// <summary>
    /// Interface contents methods, that are same for all objects in Comm
    /// </summary>
    public interface IComm
    {
        /// <summary>
        /// Operations that owners of a Comm call on the active transport without knowing which one
        /// it is. LoadSettingsEvdaza has an empty body on Telnet.
        /// </summary>
        bool Open();
        void Close();
        bool Write(string s);
        bool Write(byte[] bytes);
        void SetSettingsControl(UserControl Control);
        void LoadSettingsEvdaza();
        void LoadSettings();
        void SaveSettings();
    }
    #endregion

    #region   TELNET

    /// <summary>
    /// TCP endpoint stored in TelnetPref.xml. m_Host must be an IP address literal, not a host
    /// name, because ThreadOpen parses it with IPAddress.Parse; a name throws there and the open
    /// fails.
    /// </summary>
    [Serializable]
    public class TelnetPref
    {
        public string m_Host;
        public int m_Port;

        public TelnetPref()
        {
            m_Host = "127.1.1.0";
            m_Port = 10000;
        }
    }

    /// <summary>
    /// TELNET object.
    /// </summary>
    public class Telnet : IComm
    {
        /// <summary>
        /// Used by Open on the UI thread, by ThreadOpen on a worker thread and by TimerCallback on
        /// pool threads.
        /// </summary>
        private System.Net.Sockets.Socket m_HostSocket;
        private System.Threading.Timer m_Timer;
        private TelnetSettings m_TelnetSettings;
        public TelnetPref m_TelnetPref;
        private Comm m_Comm;
        /// <summary>
        /// flagExecute is true while ThreadOpen runs and is the signal Open waits on; flagOpened
        /// tells Open whether the connection was made. Both are plain fields, written by the worker
        /// thread and read by the UI thread.
        /// </summary>
        private bool flagOpened, flagExecute;

        public Telnet()
        {
        }

        /// <summary>
        /// Open, Close, Write, LoadSettings and SaveSettings all dereference m_Comm, so they need
        /// an instance built with this constructor.
        /// </summary>
        public Telnet(Comm Comm)
        {
            m_Comm = Comm;
        }

        //---------

        /// <summary>
        /// Load settings for Telnet.
        /// </summary>
        public void LoadSettings()
        {
            // When Deserialize throws, the catch leaves m_TelnetPref and the host text as they
            // were.
            try
            {
                object o = null;
                Serializer.Deserialize(typeof(TelnetPref), m_Comm.m_StorageDir + "\\TelnetPref.xml", ref o);
                m_TelnetPref = (TelnetPref)o;
                if (m_Comm.m_CommObject is Telnet)
                {
                    m_Comm.m_HostText = string.Format("{0} : {1}", m_TelnetPref.m_Host, m_TelnetPref.m_Port);
                    m_Comm.m_Host = m_Comm.m_HostText;
                }
            }
            catch { }
        }

        /// <summary>
        /// Save settings... ?
        /// </summary>
        public void SaveSettings()
        {
            // Comm preferences are saved first, then TelnetPref.xml. Unlike LoadSettings, nothing
            // here catches exceptions, so a failed save reaches the caller.
            m_Comm.SaveSettings();
            Serializer.Serialize(typeof(TelnetPref), m_Comm.m_StorageDir + "\\TelnetPref.xml", m_TelnetPref);
            if (m_Comm.m_CommObject is Telnet)
            {
                m_Comm.m_HostText = string.Format("{0} : {1}", m_TelnetPref.m_Host, m_TelnetPref.m_Port);
                m_Comm.m_Host = m_Comm.m_HostText;
            }
        }

        /// <summary>
        /// Register and load settings to control.
        /// </summary>
        /// <param name="Control">Control to be registered</param>
        public void SetSettingsControl(System.Windows.Forms.UserControl Control)
        {
            // A control of any other type leaves m_TelnetSettings null and is otherwise ignored.
            m_TelnetSettings = Control as TelnetSettings;
            if (m_TelnetSettings != null)
            {
                m_TelnetSettings.m_Telnet = this;
                m_TelnetSettings.LoadSettings();
            }
        }

        /// <summary>
        /// Runs on its own thread so that the blocking Connect does not freeze the UI. The log is
        /// opened before connecting. The receive timer fires at once and then every 10 ms.
        /// flagExecute is cleared last, so Open's wait loop ends only after flagOpened holds the
        /// outcome.
        /// </summary>
        private void ThreadOpen()
        {
            try
            {
                //set host address
                System.Net.IPEndPoint hostEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(m_TelnetPref.m_Host), m_TelnetPref.m_Port);
                //create the socket connection.
                m_HostSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                m_Comm.Open();
                m_HostSocket.Connect(hostEndPoint);
                //fire new timer to check data from socket...
                m_Timer = new System.Threading.Timer(TimerCallback, null, 0, 10);
                //flags...
                flagOpened = true;
               
            }
            catch
            {
              flagOpened = false; //leave this hell...
              // The socket and the log opened above are released, so Close has nothing left to
              // do and the next Open can open the log again.
              if (m_HostSocket != null) m_HostSocket.Close();
              m_HostSocket = null;
              m_Comm.Close();
            }
            flagExecute = false;
        }

        /// <summary>
        /// Open Com (Telnet) object
        /// </summary>
        /// <returns>Always true; the result of connecting is reported by the mode.</returns>
        public bool Open()
        {
            // Both flags are set before the thread starts, so the loop below cannot see a stale
            // false left by an earlier call and exit early.
            flagOpened = false;
            flagExecute = true;
            m_Comm.SetMode(Mode.Connecting);
            System.Threading.Thread t = new System.Threading.Thread(ThreadOpen);
            t.Start(); //got async goods, to not block GUI... it wait till it connect or fail.
            // Pumps window messages with DoEvents while the worker connects, so the UI keeps
            // repainting and handling input. UI event handlers, including one that calls Open
            // again, can run inside this loop.
            while (flagExecute == true)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            if (flagOpened == false)
            {
                // Failure is reported as two transitions, so listeners see the error and then the
                // resting Disconnected state.
                m_Comm.SetMode(Mode.ErrorConnecting);
                m_Comm.SetMode(Mode.Disconnected);
            }
            else
            {
                m_Comm.SetMode(Mode.Connected);
            }
            return true;
        }

        /// <summary>
        /// Close Telnet object.
        /// </summary>
        public void Close()
        {
            // A null socket means Open never connected or Close already ran, so a repeated call
            // returns at once. Otherwise the timer is disposed so that no new ticks start. The
            // socket is shut down in both directions and closed, the mode is set to Disconnected,
            // and the log is closed last. Exceptions are swallowed.
            try
            {
                //if m_HostSocket is null, comm is not open or was closed...
                if (m_HostSocket == null)
                {
                    return;
                }

                //dispose timer
                m_Timer.Dispose();
                //close socket
                m_HostSocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                m_HostSocket.Close();
                m_HostSocket = null;
                m_Timer = null;
                m_Comm.SetMode(Mode.Disconnected);

                m_Comm.Close();
            }
            catch { }
        }

        /// <summary>
        /// Write string to active (opened) COM interface
        /// </summary>
        /// <param name="s">String to write</param>
        /// <returns>TRUE on succes, another value otherwise</returns>
        public bool Write(string s)
        {
            try
            {
                //just write...
                System.Text.Encoding unicode = System.Text.Encoding.Unicode;
                System.Text.Encoding utf8 = System.Text.Encoding.UTF8;
                // Converting the UTF-16 bytes of the string gives its UTF-8 encoding. "Aé" is 4
                // bytes in UTF-16 and 3 in UTF-8, and 3 is the count Send must report.
                byte[] unicodeBytesA = unicode.GetBytes(s);
                byte[] utf8BytesA = Encoding.Convert(unicode, utf8, unicodeBytesA);

                // A short send returns false without logging, so text is logged only after every
                // byte has gone out. A null socket throws NullReferenceException, which the catch
                // prints to the console and turns into false.
                if (m_HostSocket.Send(utf8BytesA) != utf8BytesA.Length)
                {
                    return false;
                }
                m_Comm.Write(s);
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Write bytes to active (opened) COM interface
        /// </summary>
        /// <param name="bytes">Bytes to write</param>
        /// <returns>TRUE on succes, another value otherwise</returns>
        public bool Write(byte[] bytes)
        {
            // Same count check as Write(string). Comm.Write(byte[]) records nothing, so byte sends
            // do not appear in the log.
            try
            {
                //just write...
                if (m_HostSocket.Send(bytes) != bytes.Length)
                {
                    return false;
                }
                m_Comm.Write(bytes);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Read remaining bytes on socket and emit event.
        /// </summary>
        private void TimerCallback(object state)
        {
            // Runs on a thread-pool thread every 10 ms. Monitor on this makes a tick that overruns
            // wait for the previous one, so two ticks never read the socket at the same time. The
            // early returns inside try still pass through finally, which releases the monitor.
            try
            {
                System.Threading.Monitor.Enter(this);

                // Session was disconnect by the host.
                if (m_HostSocket == null) return;
                if (!m_HostSocket.Connected) return;

                // Receive all data
                while (m_HostSocket.Available != 0)
                {
                    // Each pass sizes the buffer to the bytes now waiting and decodes what Receive
                    // returned as UTF-8. With 12 bytes waiting the buffer is 12 bytes long; if
                    // Receive returns all 12 the queue is empty and the loop ends, unless more
                    // data has arrived.
                    byte[] SocketBuffer = new byte[m_HostSocket.Available];
                    int numBytes = m_HostSocket.Receive(SocketBuffer);
                    // Zero bytes from Receive ends this tick, and the next tick tries again.
                    if (numBytes == 0)
                    {
                        return;
                    }
                    string output;

                    output = System.Text.Encoding.UTF8.GetString(SocketBuffer, 0, numBytes);

                    if (output == null)
                    {
                        return;
                    }
                    //emit all..
                    m_Comm.DataReceived(output);
                }
            }
            catch
            {

            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }

        }

        public void LoadSettingsEvdaza()
        {
        }
    }

    #endregion  TELNET

    #region   SERIAL

    /// <summary>
    /// Serial settings stored in SerialPref.xml. The constructor gives COM1 at 115200 baud, 8 data
    /// bits, no parity, one stop bit, no handshake and a timeout of 3000.
    /// </summary>
    [Serializable]
    public class SerialPref
    {
        public string m_Com;
        public int m_BaudRate;
        public int m_DataBits;
        public System.IO.Ports.StopBits m_StopBits;
        public System.IO.Ports.Parity m_Parity;
        public System.IO.Ports.Handshake m_HandShake;
        public int m_Timeout;

        public SerialPref()
        {
            m_Com = "COM1";
            m_BaudRate = 115200;
            m_Parity = System.IO.Ports.Parity.None;
            m_StopBits = System.IO.Ports.StopBits.One;
            m_DataBits = 8;
            m_HandShake = System.IO.Ports.Handshake.None;
            m_Timeout = 3000;
        }
    }


    /// <summary>
    /// Configure SERIAL object.
    /// </summary>
    public class SerialSettings
    {
        /// <summary>
        /// Download Comm List.
        /// </summary>
        /// <param name="cbComs">Combobox Item collection to full to</param>
        public static void FillByComs(System.Windows.Forms.ComboBox.ObjectCollection cbComs)
        {
            // Keeps only names matching COM followed by one to three digits, ignoring case: "COM3"
            // and "com12" are added, while "COM1000" and empty names are not.
            string[] Ports = System.IO.Ports.SerialPort.GetPortNames();
            foreach (String Port in Ports)
            {
                if (!String.IsNullOrEmpty(Port))
                {
                    string pattern = @"^COM[0-9]{1,3}$";
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    if (r.IsMatch(Port))
                    {
                        cbComs.Add(Port);
                    }
                }
            }
        }

        /// <summary>
        /// Define Baud Rates in object and push into Combobox
        /// </summary>
        /// <param name="cbBaudRates"></param>
        public static void FillBaudRates(System.Windows.Forms.ComboBox.ObjectCollection cbBaudRates)
        {
            // Adds each rate as a string, in the order of m_BaudRatesDefs. LoadSettings selects by
            // index into that array and SaveSettings parses the string back, so the box must hold
            // exactly these items in this order; for example, 115200 is item 9.
            foreach (int it in m_BaudRatesDefs)
            {
                cbBaudRates.Add(it.ToString());
            }
        }

        public static int[] m_BaudRatesDefs = new int[] { 110, 300, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600 };


        public static void FillDataBits(System.Windows.Forms.ComboBox.ObjectCollection cbBox)
        {
            // Adds the integers 5 to 8 as boxed ints, not strings, because LoadSettings selects
            // with an int value and SaveSettings casts the selected item back to int.
            for (int i = 5; i < 9; i++)
            {
                cbBox.Add(i);
            }
        }

        /// <summary>
        /// Combo item pairing a text key with an enum value from System.IO.Ports. The box shows
        /// what National.GetText returns for the key, while the settings code reads m_Value.
        /// </summary>
        public class CfgComboItem
        {
            public string m_Text;
            public object m_Value;

            public CfgComboItem(string text, object value)
            {
                m_Text = text;
                m_Value = value;
            }

            public override string ToString()
            {
                return National.GetText(m_Text);
            }

            /// <summary>
            /// Selects the first item whose value equals the given one; Equals on boxed enums
            /// compares both type and value. With no match the selection is left as it was. Every
            /// item in the box must be a CfgComboItem, because the foreach casts each one.
            /// </summary>
            public static void SetValue(ComboBox box, object value)
            {
                foreach (CfgComboItem it in box.Items)
                {
                    if (it.m_Value.Equals(value))
                    {
                        box.SelectedItem = it;
                        break;
                    }
                }
            }
        }

        public static void FillHandShake(System.Windows.Forms.ComboBox.ObjectCollection cbBox)
        {
            cbBox.Add(new CfgComboItem("COMM_CFG_SERIAL_FLOWCONTROL_NONE", System.IO.Ports.Handshake.None));
            cbBox.Add(new CfgComboItem("COMM_CFG_SERIAL_FLOWCONTROL_REQTOSEND", System.IO.Ports.Handshake.RequestToSend));
            cbBox.Add(new CfgComboItem("COMM_CFG_SERIAL_FLOWCONTROL_REQTOSENDXONXOFF", System.IO.Ports.Handshake.RequestToSendXOnXOff));
            cbBox.Add(new CfgComboItem("COMM_CFG_SERIAL_FLOWCONTROL_XONXOFF", System.IO.Ports.Handshake.XOnXOff));
        }

        public static void FillParity(System.Windows.Forms.ComboBox.ObjectCollection cbBox)
        {
            cbBox.Add(new CfgComboItem("COMM_CFG_RS_232_PARITY_NONE", System.IO.Ports.Parity.None));
            cbBox.Add(new CfgComboItem("COMM_CFG_RS_232_PARITY_EVEN", System.IO.Ports.Parity.Even));
            cbBox.Add(new CfgComboItem("COMM_CFG_RS_232_PARITY_ODD", System.IO.Ports.Parity.Odd));
            // The keys ending in ONE and ZERO map to Mark and Space parity, where the parity bit
            // is always 1 or always 0.
            cbBox.Add(new CfgComboItem("COMM_CFG_RS_232_PARITY_ONE", System.IO.Ports.Parity.Mark));
            cbBox.Add(new CfgComboItem("COMM_CFG_RS_232_PARITY_ZERO", System.IO.Ports.Parity.Space));
        }
        
        public static void FillStopBits(System.Windows.Forms.ComboBox.ObjectCollection cbBox)
        {
            cbBox.Add(new CfgComboItem("COMM_CFG_SERIAL_STOPBITS_ONE", System.IO.Ports.StopBits.One));
            cbBox.Add(new CfgComboItem("COMM_CFG_SERIAL_STOPBITS_ONEPFIVE", System.IO.Ports.StopBits.OnePointFive));
            cbBox.Add(new CfgComboItem("COMM_CFG_SERIAL_STOPBITS_TWO", System.IO.Ports.StopBits.Two));
        }
        
        /// <summary>
        /// Used by every static LoadSettings and SaveSettings here and set by
        /// Serial.SetSettingsControl. It must be set before any of them runs, since they
        /// dereference it.
        /// </summary>
        public static Serial m_Serial;
        
        public static void LoadSettings(ToolStripComboBox cbComs)
        {
            // Selects the stored port by exact, case-sensitive string comparison. When that port
            // is not listed, for example a stored COM5 that is no longer present, the first item
            // is chosen; an empty box keeps no selection.
            foreach (string it in cbComs.Items)
            {
                if (it == m_Serial.m_SerialPref.m_Com)
                {
                    cbComs.SelectedItem = it;
                    break;
                }
            }
            if ((cbComs.Items.Count > 0) && (cbComs.SelectedItem == null))
            {
                cbComs.SelectedIndex = 0;
            }
        }
        
        public static void LoadSettings(ComboBox cbComs, ComboBox cbBaudRates, ComboBox cbDataBits, ComboBox cbStopBits, ComboBox cbParity, ComboBox cbHandShake, TextBox tbTimeout)
        {
            foreach (string it in cbComs.Items)
            {
                if (it == m_Serial.m_SerialPref.m_Com)
                {
                    cbComs.SelectedItem = it;
                    break;
                }
            }

            if ((cbComs.Items.Count > 0) && (cbComs.SelectedItem == null))
            {
                cbComs.SelectedIndex = 0;
            }


            // The baud rate is selected through its index in m_BaudRatesDefs. A rate not in the
            // table, such as 14400, leaves the box unchanged.
            for (int i = 0; i < m_BaudRatesDefs.Length; i++)
            {
                if (m_BaudRatesDefs[i] == m_Serial.m_SerialPref.m_BaudRate)
                {
                    cbBaudRates.SelectedIndex = i;
                    break;
                }
            }

            CfgComboItem.SetValue(cbStopBits, m_Serial.m_SerialPref.m_StopBits);
            CfgComboItem.SetValue(cbParity, m_Serial.m_SerialPref.m_Parity);
            CfgComboItem.SetValue(cbHandShake, m_Serial.m_SerialPref.m_HandShake);
            // SelectedItem matches by Equals, so the boxed int from the preferences finds the int
            // item that FillDataBits added.
            cbDataBits.SelectedItem = m_Serial.m_SerialPref.m_DataBits;
            tbTimeout.Text = m_Serial.m_SerialPref.m_Timeout.ToString();
        }
        
        /// <summary>
        /// Needs a selected port: with none, ToString on a null item throws before anything is
        /// saved.
        /// </summary>
        public static void SaveSettings(ToolStripComboBox cbComs)
        {
            m_Serial.m_SerialPref.m_Com = cbComs.SelectedItem.ToString();


            m_Serial.SaveSettings();
        }

        public static void SaveSettings(ComboBox cbComs, ComboBox cbBaudRates)
        {
            m_Serial.m_SerialPref.m_Com = cbComs.SelectedItem.ToString();
            // int.Parse reads back the string that FillBaudRates added.
            m_Serial.m_SerialPref.m_BaudRate = int.Parse(cbBaudRates.SelectedItem.ToString());

            m_Serial.SaveSettings();
        }
        
        public static void SaveSettings(ComboBox cbComs, ComboBox cbBaudRates, ComboBox cbDataBits, ComboBox cbStopBits, ComboBox cbParity, ComboBox cbHandShake, TextBox tbTimeout)
        {
            // Nothing is saved while no port is selected. The other boxes must each have a
            // selection, because their items are cast or unboxed directly.
            if (cbComs.SelectedItem != null)
            {
                m_Serial.m_SerialPref.m_Com = cbComs.SelectedItem.ToString();
                m_Serial.m_SerialPref.m_BaudRate = int.Parse(cbBaudRates.SelectedItem.ToString());
                m_Serial.m_SerialPref.m_DataBits = (int)cbDataBits.SelectedItem;
                m_Serial.m_SerialPref.m_StopBits = (System.IO.Ports.StopBits)((CfgComboItem)cbStopBits.SelectedItem).m_Value;
                m_Serial.m_SerialPref.m_Parity = (System.IO.Ports.Parity)((CfgComboItem)cbParity.SelectedItem).m_Value;
                m_Serial.m_SerialPref.m_HandShake = (System.IO.Ports.Handshake)((CfgComboItem)cbHandShake.SelectedItem).m_Value;
                // A timeout that is not a number is stored as 0, because TryParse writes 0 to the
                // out field when parsing fails: "abc" gives 0 and "2500" gives 2500.
                int.TryParse(tbTimeout.Text, out m_Serial.m_SerialPref.m_Timeout);

                m_Serial.SaveSettings();
            }
        }
    }

    /// <summary>
    /// SERIAL object
    /// </summary>
    public class Serial : IComm
    {
        /// <summary>
        /// Created once per Serial by Construct and configured by the settings methods.
        /// </summary>
        private System.IO.Ports.SerialPort port;
        private SerialSettingsCtrl m_SerialSettings;
        public SerialPref m_SerialPref;
        private Comm m_Comm;

        public Serial()
        {
            Construct();
        }

        public Serial(Comm Comm)
        {
            Construct();
            m_Comm = Comm;
        }

        private void Construct()
        {
            port = new System.IO.Ports.SerialPort();
        }

        //---------

        /// <summary>
        /// Open Com (SERIAL) object
        /// </summary>
        /// <returns>True or False... Someone is cheating  ;-)</returns>
        public bool Open()
        {
            // Connected is reported as soon as the port opens; then the log is opened and a
            // settings header is written, such as
            // "COM:COM1,BUDRATE:115200,DATABITS:8,STOPBITS:One,PARITY:None,HANDSHAKE:None". Any
            // exception, including one from a null m_SerialPref, ends in ErrorConnecting, then
            // Disconnected and a false result.
            try
            {
                m_Comm.SetMode(Mode.Connecting);
                port.Open();
                m_Comm.SetMode(Mode.Connected);
                m_Comm.Open();
                m_Comm.WriteLog(string.Format("COM:{0},BUDRATE:{1},DATABITS:{2},STOPBITS:{3},PARITY:{4},HANDSHAKE:{5}\r\n",
                    m_SerialPref.m_Com, m_SerialPref.m_BaudRate, m_SerialPref.m_DataBits, m_SerialPref.m_StopBits, m_SerialPref.m_Parity, m_SerialPref.m_HandShake));
            }
            catch
            {
                m_Comm.SetMode(Mode.ErrorConnecting);
                m_Comm.SetMode(Mode.Disconnected);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Close Serial object.
        /// </summary>
        public void Close()
        {
            // The log is closed and Disconnected is reported even when closing the port throws,
            // and also when the port was never open.
            try
            {
                port.Close();
                port.Dispose();
            }
            catch { }
            m_Comm.Close();
            
            m_Comm.SetMode(Mode.Disconnected);
        }

        /// <summary>
        /// Super mega specific...
        /// </summary>
        public void LoadSettingsEvdaza()
        {
            // Loads the Comm preferences and the stored port name, then forces 2400 baud, 8 data
            // bits, no parity, one stop bit and no handshake onto both the port and m_SerialPref,
            // so a later SaveSettings writes these values to SerialPref.xml. Unlike LoadSettings,
            // it also updates the host text, for example to "COM1 : 2400 Bd/s".
            m_Comm.LoadSettings();
            object o = null;
            Serializer.Deserialize(typeof(SerialPref), m_Comm.m_StorageDir + "\\SerialPref.xml", ref o);
            m_SerialPref = o as SerialPref;
            port.PortName = m_SerialPref.m_Com;
            port.BaudRate = m_SerialPref.m_BaudRate = 2400;
            port.Parity = m_SerialPref.m_Parity =  System.IO.Ports.Parity.None;
            port.DataBits = m_SerialPref.m_DataBits = 8;
            port.StopBits = m_SerialPref.m_StopBits = System.IO.Ports.StopBits.One;
            port.Handshake = m_SerialPref.m_HandShake = System.IO.Ports.Handshake.None;
            port.ReadTimeout = 500;
            port.WriteTimeout = 500;
            port.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(port_DataReceived);
            if (m_Comm.m_CommObject is Serial)
            {
                m_Comm.m_HostText = string.Format("{0} : {1} Bd/s", port.PortName, port.BaudRate);
                m_Comm.m_Host = port.PortName;
            }
        }
        
        /// <summary>
        /// Load settings for Serial...
        /// </summary>
        public void LoadSettings()
        {
            // Applies every stored setting except m_Timeout to the port, with read and write
            // timeouts fixed at 500 ms. The host text is not refreshed here.
            object o = null;
            Serializer.Deserialize(typeof(SerialPref), m_Comm.m_StorageDir + "\\SerialPref.xml", ref o);

            m_SerialPref = o as SerialPref;
            port.PortName = m_SerialPref.m_Com;
            port.BaudRate = m_SerialPref.m_BaudRate;
            port.Parity = m_SerialPref.m_Parity;
            port.DataBits = m_SerialPref.m_DataBits;
            port.StopBits = m_SerialPref.m_StopBits;
            port.Handshake = m_SerialPref.m_HandShake;
            port.ReadTimeout = 500;
            port.WriteTimeout = 500;
            port.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(port_DataReceived);
        }

        /// <summary>
        /// Save settings for Serial.
        /// </summary>
        public void SaveSettings()
        {
            // An empty port name becomes COM1 before anything is saved, so neither the file nor
            // the port receives an empty name.
            m_SerialPref.m_Com = (String.IsNullOrEmpty(m_SerialPref.m_Com)) ? "COM1" : m_SerialPref.m_Com;
            
            m_Comm.SaveSettings();

            // Only the name and the baud rate are pushed to the port here; the other fields reach
            // it on the next LoadSettings.
            port.PortName = m_SerialPref.m_Com;
            port.BaudRate = m_SerialPref.m_BaudRate;
            if (m_Comm.m_CommObject is Serial)
            {
                m_Comm.m_HostText = string.Format("{0} : {1} Bd/s", port.PortName, port.BaudRate);
                m_Comm.m_Host = port.PortName;
            }
            
            Serializer.Serialize(typeof(SerialPref), m_Comm.m_StorageDir + "\\SerialPref.xml", m_SerialPref);
        }

        /// <summary>
        /// This will set Control object and load settings
        /// </summary>
        /// <param name="Control">Control to use.</param>
        public void SetSettingsControl(System.Windows.Forms.UserControl Control)
        {
            // Points the static SerialSettings.m_Serial at this instance before loading, because
            // the static LoadSettings reads the preferences through it.
            m_SerialSettings = Control as SerialSettingsCtrl;
            if (m_SerialSettings != null)
            {
                SerialSettings.m_Serial = this;
                SerialSettings.LoadSettings(
                    m_SerialSettings.cbCom,
                    m_SerialSettings.cbBaudRate,
                    m_SerialSettings.cbDataBits,
                    m_SerialSettings.cbStopBits,
                    m_SerialSettings.cbParity,
                    m_SerialSettings.cbHandShake,
                    m_SerialSettings.textBoxTimeout);
            }
        }

        /// <summary>
        /// SerialPort raises this event on its own worker thread. The buffer is sized from
        /// BytesToRead, and only the characters actually read become the string passed to
        /// DataReceived. Exceptions are swallowed.
        /// </summary>
        private void port_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                char[] buffer = new char[port.BytesToRead];
                // Reads at most what the buffer holds; data that arrives later raises the event
                // again.
                int count = port.Read(buffer, 0, buffer.Length);
                StringBuilder sb = new StringBuilder();
                string str = sb.Append(buffer, 0, count).ToString();
                
                m_Comm.DataReceived(str);
            }
            catch
            { }
        }

     
        /// <summary>
        /// Write string to active COM (SERIAL) object.
        /// </summary>
        /// <param name="s">String to write</param>
        /// <returns>True on success, another otherwise</returns>
        public bool Write(string s)
        {
            // Null or empty input returns true without logging or sending anything.
            if (s == null || s == "")
                return true;
            try
            {
                // The text is logged before it is sent, so it appears in the log even when
                // port.Write then throws and false is returned.
                m_Comm.Write(s);
                port.Write(s);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Write bytes to active COM (SERIAL) object.
        /// </summary>
        /// <param name="bytes">Bytes to write</param>
        /// <returns>True on success, another otherwise</returns>
        public bool Write(byte[] bytes)
        {
            // Same empty-input guard as Write(string). Comm.Write(byte[]) records nothing, so only
            // the port receives these bytes.
            if (bytes == null || bytes.Length == 0)
                return true;
            try
            {
                m_Comm.Write(bytes);
                port.Write(bytes, 0, bytes.Length);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }

    #endregion SERIAL
}
