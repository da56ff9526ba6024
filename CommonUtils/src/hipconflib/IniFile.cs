using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace hipconflib
{
    /// <summary>
    /// Reads either from the table filled by Load or through the kernel32 profile calls, and writes
    /// the file sequentially through the writer that WriteVer opens.
    /// </summary>
    public class IniFile
    {
        //строка которую будем считывать и сохранять
        string fileName;
        //последняя считанная секция
        string lastSection;
        //объект StreamWriter для записи файла
        System.IO.StreamWriter sr;
        //флаг успешной загрузки ini-файла
        bool flagLoad = false;

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section,
                 string key, string def, StringBuilder retVal,
                 int size, string filePath);

        [DllImport("kernel32")]
        static extern int WritePrivateProfileString(string section,
                 string key, string str, string filePath);

        [DllImport("kernel32")]
        static extern int GetPrivateProfileSection(string section,
         IntPtr lpReturnedString, int nSize, string lpFileName);

        [DllImport("kernel32")]
        static extern int WritePrivateProfileSection(string section,
                 string str, string lpFileName);

        //наша таблица элементов:
        System.Collections.Hashtable items = new Hashtable();

        // Конструктор, принимающий имя INI файла 
        public IniFile(string fileName)
        {
            this.fileName = fileName;
            lastSection = "";
        }

        //загружаем данные в таблицу для последующего 
        //быстрого доступа к ней для чтения
        public void Load()
        {
            string s;
            string currSection = "";
            string key = "", val = "";
            //если файл не создан, то возникнет исключение в логе
            System.IO.StreamReader sr = new StreamReader(fileName);
            //считывать файл до конца
            while ((s = sr.ReadLine()) != null)
            {
                s = s.Trim();		// удаляем лишние пробелы
                if (s == "")		//если строка пустая - не обрабатываем
                    continue;
                //если строка содержит секцию, то это пропускаем, заносим строку:
                if (s.Substring(0, 1) == "[")
                {
                    // The name is everything between the first and last character, e.g. "[Main]"
                    // gives "Main".
                    currSection = s.Substring(1, s.Length - 2);
                }
                else
                {
                    int rezPos = s.IndexOf('=');
                    if (rezPos >= 0)
                    {
                        key = s.Substring(0, rezPos);
                        val = s.Substring(rezPos + 1);
                        // Keys are stored as "section:key", e.g. "Main:Port". Text around '=' is
                        // kept as is, so "a = 1" gives key "a " and value " 1". A duplicate key in
                        // one section, or a second Load without Free, keeps the last value read.
                        items[currSection + ":" + key] = val;
                    }
                }
            }//конец цикла while
            sr.Close();
            // From here on, ReadString answers only from the table and never rereads the file.
            flagLoad = true;
        }

        public void Free()
        {
            items.Clear();
        }

        //Метод записи файла. Делать это желательно после
        //завершения записи секции
        public void Flush()
        {
            if (sr != null)
            {
                sr.Close();
            }
        }

        //если записываем версию:
        public string ReadVer()
        {
            StreamReader rsr = new StreamReader(fileName);
            string res = rsr.ReadLine();
            rsr.Close();
            return res;
        }

        public void WriteVer(string ver)
        {
            // Truncates the file. It must come before any WriteStr or WriteString call, because
            // they use this writer, and Flush closes it.
            sr = new StreamWriter(fileName);
            sr.WriteLine(ver);
            // A new file has no section yet, so the first WriteString writes its header.
            lastSection = "";
        }

        public void WriteStr(string str)
        {
            sr.WriteLine(str);
        }

        public void WriteString(string section, string key, string val)
        {
            // A header is written only when the section differs from the previous call, so writes
            // for one section must be grouped together.
            if (section != lastSection)
            {
                WriteStr(" ");
                WriteStr("[" + section + "]");
                lastSection = section;
            }
            WriteStr(key + "=" + val);
        }

        public void WriteTime(string section, string key, DateTime dt)
        {
            // 24-hour form, e.g. 09:05, which ReadTime splits on ':'.
            string s = dt.ToString("HH:mm");
            this.WriteString(section, key, s);
        }

        public void WriteInteger(string section, string key, int val)
        {
            this.WriteString(section, key, val.ToString());
        }

        public void WriteBool(string section, string key, bool val)
        {
            this.WriteString(section, key, val ? "1" : "0");
        }

        public string ReadString(string section, string key, string def)
        {
            if (flagLoad)
            {
                //вычитаем из хеш-таблицы значение по ключу
                string val = (string)items[section + ":" + key];
                if (val == null)
                    val = def ?? "";
                return val;
            }
            else
            {
                // The 255-char buffer holds at most 254 characters of the value plus the
                // terminator.
                StringBuilder retVal = new StringBuilder(255);
                GetPrivateProfileString(section, key, def, retVal, 255, fileName);
                return retVal.ToString();
            }
        }

        public bool ReadBool(string section, string key, bool def)
        {
            int irez = this.ReadInteger(section, key, def ? 1 : 0);
            // Any nonzero integer reads as true; text that is not a number falls back to def.
            return irez == 0 ? false : true;
        }

        public int ReadInteger(string section, string key, int def)
        {
            // An empty default lets a missing key be told apart and replaced by the integer
            // default.
            string strRez = this.ReadString(section, key, "");
            if (strRez == "")
                return def;
            int rez;
            bool success = int.TryParse(strRez, out rez);
            return success ? rez : def;
        }

        public DateTime ReadTime(string section, string key, string def)
        {
            string defVal = this.ReadString(section, key, def);
            int hours = 0, minutes = 0;
            string[] vals = defVal.Split(':');
            // Anything other than exactly two parts gives 00:00. A part that does not parse stays
            // 0.
            if (vals.Length == 2)
            {
              int.TryParse(vals[0], out hours);
              int.TryParse(vals[1], out minutes);
            } 
            DateTime dtNow = DateTime.Now;
            // The date part is always today; an hour above 23 makes the constructor throw.
            return new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, hours, minutes, 0);
        }

        public string[] ReadSection(string section)
        {
            StringBuilder sb = new StringBuilder();
            IntPtr ipReturn = Marshal.AllocCoTaskMem(2048);
            int i = 0;
            try
            {
                i = GetPrivateProfileSection(
                section, ipReturn, 2048, fileName);
                // The buffer holds "a=1\0b=2\0\0" and the count excludes the final terminator (8).
                // Reading 7 bytes gives "a=1\0b=2", which splits into two entries with no empty
                // tail. Each byte becomes one char.
                for (int j = 0; j < i - 1; j++)
                    sb.Append((char)Marshal.ReadByte(IntPtr.Add(ipReturn, j)));
            }
            finally
            {
                Marshal.FreeCoTaskMem(ipReturn);
            }
            return sb.ToString().Split('\0');
        }

        public bool SectionExists(string section)
        {
            string[] items = ReadSection(section);
            // A missing or empty section yields a single empty string.
            return items.Length > 0 && items[0].Length > 0;
        }

    }//конец класса IniFile
}
