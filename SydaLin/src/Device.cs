/*
 * Talks to the module over a Comm link by writing AT-style text, then polling the receive side
 * until an expected reply, an ERROR reply or a timeout, while pumping Windows messages so the UI
 * stays responsive. SolveAtMode probes whether the module answers in command mode, escapes from
 * data mode with +++ and sends a password if asked, reporting through initState which mode it
 * found; Exit acts on m_InitState, so that value must be given to the three-argument constructor.
 * GetDevice and GetEvdazaDevice classify the ATI reply. Every At overload ends in the static
 * six-argument At, which returns null on timeout, while Write and ScTest return whatever was
 * received.
 */
using System;
using System.Windows.Forms;
using Communication;

namespace SydaLin
{
    public class Device
    {
        /// <summary>
        /// Replies are found as substrings of the received text, so the CR LF framing is part of
        /// each pattern; m_Ok needs CR LF on both sides of OK.
        /// </summary>
        public const string m_Ok = "\r\nOK\r\n";
        public const string m_Error = "\r\nERROR\r\n";
        public const string m_Password = "\r\nPASSWORD:";
        public const string m_PasswordTelnet = "PASSWORD:\r\n";
        public const string m_WrongPassword = "\r\nERROR: WRONG PASSWORD";
        public const string m_DeviceStringOld = "SmartCOM";
        public const string m_DeviceStringPro = "SmartCOM PRO";
        public const string m_DeviceStringEth = "SmartCOM ETH";
        public const string m_DeviceStringProEth = "SmartCOM PRO ETH";
        public const string m_DeviceStringProVending = "SmartCOM PRO VENDING";
        public const string m_DeviceStringAC = "SmartCOM AC";
        public const string m_DeviceStringIQ = "iQloud";
        public const string m_DeviceReadString = "ATI\r";
        public const string m_ToDataMode = "ATO\r";
        public const string m_Connect = "CONNECT\r";

        public const string m_ScTestOk = "Leaving the test mode\r\nOK\r\n";

        /// <summary>
        /// Static and writable, so a change affects every Device and every static call made
        /// afterwards.
        /// </summary>
        public static int Timeout = 3000;
        public static int TelnetTimeout = 10000;

        private Comm comm;
        public DeviceType m_Type;
        /// <summary>
        /// Holds the enum default unless set by the three-argument constructor; Exit only acts when
        /// it is Data.
        /// </summary>
        public DeviceInitState m_InitState;


        public Device(Comm com)
        {
            comm = com;
        }

        public Device(Comm com, DeviceType t)
        {
            comm = com;
            m_Type = t;
        }

        public Device(Comm com, DeviceType t, DeviceInitState i)
        {
            comm = com;
            m_Type = t;
            m_InitState = i;
        }

        private static int GetTimeout(Comm comm)
        {
            // A Serial link gets 3000 ms, any other link type gets 10000 ms.
            if (comm.m_CommObject is Serial) return Timeout;
            else return TelnetTimeout;
        }

        public static DeviceState SolveAtMode(Comm comm, string password, out DeviceInitState initState)
        {
            // Command mode is assumed until the ATI probe goes unanswered.
            initState = DeviceInitState.Commands;


            string ret = At(comm, m_DeviceReadString, GetTimeout(comm), new[] { m_Ok, m_WrongPassword });
            if (string.IsNullOrEmpty(ret))
            {
                // pokud není odpověď, můžeme být v datovém režimu
                initState = DeviceInitState.Data;
                // The escape is sent without CR and given 4000 ms; the module may then answer OK
                // or prompt for a password.
                ret = At(comm, "+++", 4000, new[] { m_Ok, m_Password });

                if (string.IsNullOrEmpty(ret))
                {
                    //stále žádná odpoveď - nemůžeme být v datovém režimu
                    // prosíme vstup do AT módu - třeba tam tam máme jen ticho
                    ret = At(comm, "\r", 1000, new[] { m_Error });
                }
                else
                {
                    if (ret.IndexOf(m_Password) > -1)
                    {
                        //žádost o password -> pokud jsme jej nezadali, skončíme
                        // zadáme ho
                        if (string.IsNullOrEmpty(password))
                        {
                            // With no password to give, +++\r is sent, its reply is discarded and
                            // WrongPassword is returned whatever came back.
                            ret = At(comm, "+++\r", 1000, new[] { m_Ok, m_WrongPassword });
                            return DeviceState.WrongPassword;
                        }
                        else
                        {
                            // The reply to the password falls through to the final checks: OK
                            // gives Ok, wrong-password text gives WrongPassword.
                            ret = At(comm, password + "\r", 1000, new[] { m_Ok, m_WrongPassword });
                        }
                    }
                }
            }
            else
            {
                if (ret.IndexOf(m_WrongPassword) > -1)
                {
                    // Recursion re-sends ATI and restarts the whole probe with initState reset to
                    // Commands; it repeats for as long as the reply keeps holding the
                    // wrong-password text.
                    return SolveAtMode(comm, password, out initState);
                }

                // Every SmartCOM model string contains SmartCOM, so any of them passes this check,
                // and so does a reply naming iQloud.
                if (ret.IndexOf(m_DeviceStringOld) == -1 && ret.IndexOf(m_DeviceStringPro) == -1 && ret.IndexOf(m_DeviceStringIQ) == -1)
                {
                    // Every SmartCOM model string contains SmartCOM, so this rejects only replies
                    // naming neither SmartCOM nor iQloud.
                    return DeviceState.NotRecognized;
                }
            }

            // After the silent-line \r probe an ERROR reply contains neither OK nor the
            // wrong-password text, so it ends as Error just like no reply at all.
            if (string.IsNullOrEmpty(ret) == false)
            {
                // je zadán btw, jsme v cfg módu, je to správné heslo 
                // zbývá zkusit, zdali to nebylo o vlas...
                if (ret.IndexOf(m_Ok) > -1) return DeviceState.Ok;
                // je zadán zlý heslo
                if (ret.IndexOf(m_WrongPassword) > -1) return DeviceState.WrongPassword;
            }
            return DeviceState.Error;
        }

        public static DeviceState Login(Comm comm, string password)
        {
            // At also returns early on an ERROR reply, so any non-empty reply without OK,
            // including ERROR or the telnet PASSWORD: prompt again, counts as a wrong password;
            // only a timeout gives Error.
            string ret = At(comm, password + "\r", 1000, new[] { m_Ok, m_WrongPassword, m_PasswordTelnet });
            if (string.IsNullOrEmpty(ret) == false)
            {
                // je zadán correctní heslo
                if (ret.IndexOf(m_Ok) > -1) return DeviceState.Ok;
                // je zadán zlý heslo
                return DeviceState.WrongPassword;
            }
            return DeviceState.Error;
        }

        public static DeviceType GetDevice(Comm comm)
        {
            string ret = At(comm, m_DeviceReadString, GetTimeout(comm), new[] { m_Ok });
            if (ret == null) return DeviceType.None;
            // Each model name must be directly followed by the OK framing and may not start at
            // index 0, for example "\r\nSmartCOM PRO\r\nOK\r\n" matches at index 2; the longer
            // names need their own checks because "SmartCOM PRO ETH" followed by OK does not
            // contain "SmartCOM PRO" followed by OK.
            if (ret.IndexOf(m_DeviceStringOld + m_Ok) > 0 || ret.IndexOf(m_DeviceStringPro + m_Ok) > 0
            || ret.IndexOf(m_DeviceStringEth + m_Ok) > 0
            || ret.IndexOf(m_DeviceStringProEth + m_Ok) > 0
            || ret.IndexOf(m_DeviceStringAC + m_Ok) > 0
            || ret.IndexOf(m_DeviceStringProVending + m_Ok) > 0
            || ret.IndexOf(m_DeviceStringIQ + m_Ok) > 0
            )
            {
                // All recognised models map to the same DeviceType.
                return DeviceType.Sellezo;
            }
            return DeviceType.None;
        }

        public static DeviceType GetEvdazaDevice(Comm comm)
        {
            string ret = At(comm, m_DeviceReadString, GetTimeout(comm), new[] { m_Ok });

            if (ret == null) return DeviceType.None;
            // Only the vending model is accepted here; every other model gives None.
            if (ret.IndexOf(m_DeviceStringProVending + m_Ok) > 0)
            {
                return DeviceType.Sellezo;
            }
            return DeviceType.None;
        }

        /// <summary>
        /// ATO is sent only if the module was in data mode on entry, so a module escaped with +++
        /// goes back to data mode. A module found in command mode gets no ATO from here.
        /// </summary>
        public void Exit(Comm comm)
        {
            if (m_InitState == DeviceInitState.Data)
            {
                // The reply, CONNECT or a timeout, is not checked.
                At(comm, m_ToDataMode, GetTimeout(comm), new[] { m_Connect });
            }
        }


        public string At(string cmd)
        {
            // The instance overloads default to waiting for OK with the link's timeout, and all
            // run on the stored comm.
            return At(cmd, GetTimeout(comm), new[] { m_Ok });
        }

        public string At(string cmd, int wait)
        {
            return At(cmd, wait, new[] { m_Ok });
        }

        public string At(string cmd, int wait, params string[] ans)
        {
            return At(comm, cmd, wait, ans);
        }

        public string At(string cmd, int wait, string[] ans, bool checkLastCrLf)
        {
            return At(comm, cmd, wait, ans, checkLastCrLf);
        }


        public string Write(string cmd)
        {

            return Write(cmd, GetTimeout(comm));
        }

        public string Write(string cmd, int wait)
        {
            // A null command sends nothing and returns null.
            if (cmd == null) return null;
            DateTime dt = DateTime.Now;

            // The 50 ms pause before writing keeps pumping messages rather than blocking the UI
            // thread.
            while (dt.AddMilliseconds(50) > DateTime.Now)
            {
                Application.DoEvents();
            }
            comm.m_CommObject.Write(cmd);

            dt = DateTime.Now;
            while (dt.AddMilliseconds(wait) > DateTime.Now)
            {
                // ERROR is checked before OK on every pass; on timeout the loop falls through and
                // returns the received text instead of null, unlike At.
                if (comm.Compare(m_Error))
                {
                    return comm.Get();
                }
                if (comm.Compare(m_Ok))
                {
                    return comm.Get();
                }
                Application.DoEvents();
            }
            return comm.Get();

        }

        public string ScTest(int wait)
        {
            // Unlike Write, success is only recognised when the test-mode exit message directly
            // precedes the OK framing.
            string cmd = "AT^SCTEST\r\n";
            DateTime dt = DateTime.Now;

            while (dt.AddMilliseconds(50) > DateTime.Now)
            {
                Application.DoEvents();
            }
            comm.m_CommObject.Write(cmd);

            dt = DateTime.Now;
            while (dt.AddMilliseconds(wait) > DateTime.Now)
            {
                if (comm.Compare(m_Error))
                {
                    return comm.Get();
                }
                if (comm.Compare(m_ScTestOk))
                {
                    return comm.Get();
                }
                Application.DoEvents();
            }
            return comm.Get();

        }

        public string Write(byte[] bytes, int wait, string[] ans, bool checkLastCrLf)
        {
            // Uses the same 50 ms pre-write pause as the string overloads.
            return Write(bytes, 50, wait, ans, checkLastCrLf);
        }

        public string Write(byte[] bytes, int waitBefore, int waitAfter, string[] ans, bool checkLastCrLf)
        {
            if (bytes == null) return null;

            DateTime dt = DateTime.Now;

            while (dt.AddMilliseconds(waitBefore) > DateTime.Now)
            {
                Application.DoEvents();
            }

            comm.m_CommObject.Write(bytes);

            dt = DateTime.Now;
            while (dt.AddMilliseconds(waitAfter) > DateTime.Now)
            {
                // With ans null, nothing is matched, not even ERROR, so the full waitAfter always
                // elapses before the received text is returned.
                if (ans != null)
                {
                    if (comm.Compare(m_Error))
                    {
                        return comm.Get();
                    }
                    if (checkLastCrLf)
                    {
                        foreach (string ansPattern in ans)
                        {
                            if (comm.Compare(ansPattern, checkLastCrLf: true))
                            {
                                return comm.Get();
                            }
                        }
                    }
                    else
                    {
                        foreach (string ansPattern in ans)
                        {
                            if (comm.Compare(ansPattern))
                            {
                                return comm.Get();
                            }
                        }
                    }
                }
                Application.DoEvents();
            }
            return comm.Get();
        }

        public static string At(Comm comm, string cmd, int wait, string[] ans)
        {
            return At(comm, cmd, 50, wait, ans, false);
        }

        public static string At(Comm comm, string cmd, int wait, string[] ans, bool checkLastCrLf)
        {
            return At(comm, cmd, 50, wait, ans, checkLastCrLf);
        }

        /// <summary>
        /// Busy-waits waitBefore ms, writes cmd, then polls until ERROR or one of the ans patterns
        /// is found and returns comm.Get() at the first match; on timeout, or when ans is null, it
        /// returns null, which callers such as Login and SolveAtMode read as no answer.
        /// </summary>
        public static string At(Comm comm, string cmd, int waitBefore, int waitAfter, string[] ans, bool checkLastCrLf)
        {
            if (cmd == null) return null;

            DateTime dt = DateTime.Now;

            while (dt.AddMilliseconds(waitBefore) > DateTime.Now)
            {
                Application.DoEvents();
            }

            comm.m_CommObject.Write(cmd);

            dt = DateTime.Now;
            while (dt.AddMilliseconds(waitAfter) > DateTime.Now)
            {
                if (ans != null)
                {
                    if (comm.Compare(m_Error))
                    {
                        return comm.Get();
                    }
                    // The flag picks which Compare overload checks every pattern; ERROR is always
                    // checked the plain way.
                    if (checkLastCrLf)
                    {
                        foreach (string ansPattern in ans)
                        {
                            if (comm.Compare(ansPattern, checkLastCrLf: true))
                            {
                                return comm.Get();
                            }
                        }
                    }
                    else
                    {
                        foreach (string ansPattern in ans)
                        {
                            if (comm.Compare(ansPattern))
                            {
                                return comm.Get();
                            }
                        }
                    }
                }
                // Pumping messages between polls keeps the UI alive for the whole wait.
                Application.DoEvents();
            }
            return null;
        }

        public int Cmd(string cmd)
        {
            // Returns 0 for success and 1 for failure; a null command counts as success without
            // anything being sent.
            if (cmd == null) return 0;

            // The \r is appended here, so the unterminated strings from CfgUDFCommands can be
            // passed straight in.
            string ret = At(cmd + "\r");
            if (ret == null) return 1;
            // The reply must end with the OK framing; an ERROR reply, or OK followed by more text,
            // gives 1.
            if (ret.EndsWith(m_Ok) == false) return 1;

            return 0;
        }
    }
}
