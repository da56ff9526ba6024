/*
 * Keeps a table of translated strings for the active language and pushes them onto Windows Forms
 * controls. LoadLanguages fills m_Langs from a serialized settings file. A switch can come by Id,
 * or from a menu item or strip button built by FeedSubMenu or AssignStripButton. It reloads
 * m_Strings from that language's key=value file beside the entry assembly, sets Culture, binds
 * GetOrdinal by reflection and then raises OnLanguageChanged. SetTexts and SetText then walk
 * control trees, using string Tags as keys into m_Strings and letting INational objects
 * retranslate themselves. Missing keys show as err(key).
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace CommonUtils {
    /// <summary>
    /// Root object read by LoadLangSettings; each entry of m_Langs becomes one NationalItem in
    /// National.m_Langs.
    /// </summary>
    [Serializable]
    public class LangSettings {
        public List<NationalItemDef> m_Langs;

        public LangSettings() {
            m_Langs = new List<NationalItemDef>();
        }
    }

    public static class National {
        /// <summary>
        /// Active translation table, key to text; cleared and refilled on every switch and read by
        /// GetText, TextExists and SetTexts(Control).
        /// </summary>
        static Dictionary<string, string> m_Strings = new Dictionary<string, string>();
        /// <summary>
        /// Target for Hint texts in SetTexts(Control); while it is null, hints are looked up but
        /// never shown.
        /// </summary>
        static ToolTip m_ToolTip = null;

        public static LangSettings m_LangSettings = new LangSettings();

        /// <summary>
        /// True only while SetTexts(Control) clears and re-adds the items of a ComboBox,
        /// CheckedListBox or ListBox, so outside handlers can tell those item and selection changes
        /// from user ones.
        /// </summary>
        public static bool m_ChangingList = false;

        public delegate string OrdinalFunction(int number);

        /// <summary>
        /// Null until the first switch, then bound to the GetOrdinal method named after the
        /// upper-cased language Id.
        /// </summary>
        public static OrdinalFunction GetOrdinal { get; private set; }
        
        /// <summary>
        /// Appended to by LoadLanguages and never cleared here, so a second load adds every entry
        /// again; the lookups below take the first Id match.
        /// </summary>
        public static List<NationalItem> m_Langs = new List<NationalItem>();

        public static bool Inited { get { return m_Langs.Count > 0; } }
        public static CultureInfo Culture { get; private set; }
        /// <summary>
        /// Holds the Id of the last language switched to, not a value taken from Culture; null
        /// before any switch.
        /// </summary>
        private static string m_TwoLetterISOLanguageName = null;
        public static string TwoLetterISOLanguageName { get { return m_TwoLetterISOLanguageName; } }

        public delegate void LanguageChanged(string lang_id);
        /// <summary>
        /// Raised with the chosen Id after the new string table and Culture are in place.
        /// </summary>
        public static event LanguageChanged OnLanguageChanged;

        public static void SetToolTip(ToolTip tool_tip) {
            m_ToolTip = tool_tip;
        }

        public static ToolTip GetToolTip() { return m_ToolTip; }

        public static void AddToCombo(ComboBox combo, string text) {
            combo.Items.Add(new NationalListItem(text));
        }

        /// <summary>
        /// Returns whatever Serializer.Deserialize leaves in o; the cast throws if that is another
        /// type, and a null result makes LoadLanguages throw when it reads m_Langs.
        /// </summary>
        public static LangSettings LoadLangSettings(string file) {
            object o = null;
            Serializer.Deserialize(typeof(LangSettings), file, ref o);
            return (LangSettings)o;
        }

        /// <summary>
        /// Replaces m_LangSettings but appends to m_Langs; a culture name CultureInfo does not know
        /// throws, leaving the entries before it already added.
        /// </summary>
        public static void LoadLanguages(string file) {
            m_LangSettings = LoadLangSettings(file);

            foreach (NationalItemDef def in m_LangSettings.m_Langs) {
                m_Langs.Add(new NationalItem(def.Id, def.File, def.Name, new CultureInfo(def.Culture)));
            }
        }

        /// <summary>
        /// Rebuilds the menu with one item per language; the NationalItem in Tag is what
        /// toolStripMenu_Click switches to.
        /// </summary>
        public static void FeedSubMenu(ToolStripItemCollection col) {
            col.Clear();
            foreach (NationalItem item in m_Langs) {
                ToolStripItem menu = new System.Windows.Forms.ToolStripMenuItem(item.Name);
                menu.Tag = item;
                menu.Click += new EventHandler(toolStripMenu_Click);
                col.Add(menu);
            }
        }

        public static void FeedComboBox(ComboBox.ObjectCollection col) {
            col.Clear();
            foreach (NationalItem item in m_Langs) {
                col.Add(item);
            }
        }

        /// <summary>
        /// Disables the button when no language has that Id; otherwise a Click handler is attached
        /// on every call, so assigning the same button twice makes each click switch twice.
        /// </summary>
        public static void AssignStripButton(ToolStripButton button, string lang_id) {
            NationalItem item = null;
            foreach (NationalItem it in m_Langs) {
                if (it.Id == lang_id) {
                    item = it;
                    break;
                }
            }

            if (item == null) {
                button.Enabled = false;
                return;
            }

            button.Enabled = true;
            button.Click += new EventHandler(toolStripMenu_Click);
            button.Tag = item;
            button.Text = item.Name;
        }

        /// <summary>
        /// Shared click handler for menu items and strip buttons; a sender that is not a
        /// ToolStripItem or has no NationalItem Tag is ignored.
        /// </summary>
        static void toolStripMenu_Click(object sender, EventArgs e) {
            ToolStripItem item = sender as ToolStripItem;
            if (item == null) return;
            NationalItem nat_item = item.Tag as NationalItem;
            if (nat_item == null) return;
            SwitchLanguage(nat_item);
            m_TwoLetterISOLanguageName = nat_item.Id;
            if (OnLanguageChanged != null) OnLanguageChanged(nat_item.Id);
        }


        /// <summary>
        /// Exact, case-sensitive Id comparison; an unknown Id returns without changing anything or
        /// raising the event.
        /// </summary>
        public static void SwitchLanguage(string identifier) {
            NationalItem item = null;
            foreach (NationalItem it in m_Langs) {
                if (it.Id == identifier) {
                    item = it;
                    break;
                }
            }

            if (item == null) return;

            m_TwoLetterISOLanguageName = item.Id;
            SwitchLanguage(item);

            if (OnLanguageChanged != null) OnLanguageChanged(item.Id);
        }

        public static void LoadLanguageKeysFromFile(string fileName, Dictionary<string, string> keys, bool showError) {
            LoadLanguageKeys(fileName, keys, showError);
        }

        /// <summary>
        /// Reads a translation file line by line into keys. Each line is left-trimmed; the key is
        /// trimmed but the value keeps everything after '=', with backslash escapes decoded.
        /// Example: '  Title = Two\nLines' gives key 'Title' and value ' Two', a newline, 'Lines'.
        /// A file that cannot be opened leaves keys unchanged, with an optional message box.
        /// </summary>
        public static void LoadLanguageKeys(string fileName, Dictionary<string, string> keys, bool showError) {
            StreamReader sr;
            try {
                sr = new StreamReader(fileName);
            }
            catch {
                if (showError) {
                    MessageBox.Show("Cannot load file for localization.\nApp will run without localization.\nFile '" + Path.GetFullPath(fileName) + "'", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            while (!sr.EndOfStream) {
                string str = sr.ReadLine().TrimStart();
                // Lines starting with // after leading whitespace are comments.
                if (str.Length >= 2 && str.Substring(0, 2) == "//") continue;
                int index = str.IndexOf('=');
                // -1 means no '=', 0 means an empty key; both lines are skipped.
                if (index <= 0) continue;
                string key = str.Substring(0, index).Trim();
                // The first definition of a key wins; later duplicates, and keys already in the
                // dictionary, are ignored.
                if (!keys.ContainsKey(key)) {
                    string text = str.Substring(index + 1);
                    StringBuilder sb = new StringBuilder();

                    bool ignore = false;
                    // After a backslash, n or N gives a newline, t or T a tab, and any other
                    // character is kept as is, so two backslashes give one; a backslash ending the
                    // line is dropped.
                    foreach (char c in text) {
                        if (ignore) {
                            switch (c) {
                                case 'n':
                                case 'N':
                                    sb.Append('\n');
                                    break;
                                case 't':
                                case 'T':
                                    sb.Append('\t');
                                    break;
                                default:
                                    sb.Append(c);
                                    break;
                            }
                            ignore = false;
                        }
                        else {
                            if (c == '\\') ignore = true;
                            else sb.Append(c);
                        }
                    }
                    keys.Add(key, sb.ToString());
                }
            }
            sr.Close();
            sr.Dispose();
        }

        /// <summary>
        /// Clears the table first, so keys from the previous language never linger. If the file
        /// beside the entry assembly cannot be opened, the table stays empty and GetText returns
        /// err(key) for everything.
        /// </summary>
        private static void SwitchLanguage(NationalItem item) {
            m_Strings.Clear();

            String szProjectPath;
            szProjectPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            szProjectPath = szProjectPath + "\\" + item.File;

            LoadLanguageKeys(szProjectPath, m_Strings, true);
            Culture = item.Culture;

            // Id 'en' binds GetOrdinalEN. An Id without a matching method throws here, after the
            // strings and Culture have already been replaced.
            MethodInfo mi = typeof(National).GetMethod("GetOrdinal" + item.Id.ToUpper(), BindingFlags.Static | BindingFlags.NonPublic);
            if (mi == null) throw new NotImplementedException("Funkce GetOrdinal není pro daný jazyk implementována.");
            GetOrdinal = (OrdinalFunction)Delegate.CreateDelegate(typeof(OrdinalFunction), mi);
        }
        
        /// <summary>
        /// The number followed by a period: 5 gives '5.'.
        /// </summary>
        static string GetOrdinalCZ(int number) {
            return number.ToString() + ".";
        }
        /// <summary>
        /// Ending chosen by the last digit, except that 11, 12 and 13 in the last two digits take
        /// 'th': 21 gives '21st', 112 gives '112th', 103 gives '103rd'. Negative numbers give
        /// negative remainders and always end in 'th'.
        /// </summary>
        static string GetOrdinalEN(int number) {
            string s = number.ToString();
            switch (number % 100) {
                case 11:
                case 12:
                case 13:
                    return s + "th";
            }
            switch (number % 10) {
                case 1: return s + "st";
                case 2: return s + "nd";
                case 3: return s + "rd";
                default: return s + "th";
            }
        }

        /// <summary>
        /// Each child goes through SetTexts(Control), which recurses into its own children.
        /// </summary>
        public static void SetTexts(Control.ControlCollection controls) {
            foreach (Control ctl in controls) {
                SetTexts(ctl);
            }
        }

        public static void SetTexts(ListView.ColumnHeaderCollection columns) {
            foreach(ColumnHeader ch in columns){
                if (ch.Tag != null && ch.Tag is string) ch.Text = GetText((string)ch.Tag);
            }
        }

        /// <summary>
        /// Items and subitems are retranslated only if they implement INational; their Tags are not
        /// used here.
        /// </summary>
        public static void SetTexts(ListView.ListViewItemCollection items) {
            foreach (ListViewItem li in items) {
                if (li is INational) {
                    ((INational)li).ChangeLanguage();
                }
                foreach (ListViewItem.ListViewSubItem lis in li.SubItems) {
                    if (lis is INational) {
                        ((INational)lis).ChangeLanguage();
                    }
                }
            }
        }

        public static void SetTexts(ListViewGroupCollection groups) {
            foreach (ListViewGroup li in groups) {
                if (li.Tag != null && li.Tag is string) li.Header = GetText((string)li.Tag);
            }
        }

        /// <summary>
        /// Depth first: each node retranslates before its children are visited.
        /// </summary>
        public static void SetTexts(TreeNodeCollection nodes) {
            foreach (TreeNode node in nodes) {
                if (node is INational) {
                    ((INational)node).ChangeLanguage();
                }
                SetTexts(node.Nodes);
            }
        }
        /// <summary>
        /// An INational item retranslates itself and its Tag is then ignored. Drop-downs of
        /// ToolStripMenuItem and ToolStripDropDownButton are walked recursively, so nested menus at
        /// any depth are covered.
        /// </summary>
        public static void SetTexts(ToolStripItemCollection items) {
            foreach (ToolStripItem item in items) {
                if (item is INational) {
                    ((INational)item).ChangeLanguage();
                }
                else {
                    if (item.Tag != null && item.Tag is string) item.Text = GetText((string)item.Tag);
                }

                if (item is ToolStripMenuItem) {
                    SetTexts(((ToolStripMenuItem)item).DropDownItems);
                }
                else if (item is ToolStripDropDownButton) {
                    SetTexts(((ToolStripDropDownButton)item).DropDownItems);
                }
            }
        }

        /// <summary>
        /// The 'is string' test also excludes a null Tag.
        /// </summary>
        private static void SetTexts(TabControl tab) {
            foreach (TabPage page in tab.TabPages) {
                if (page.Tag is string) {
                    page.Text = GetText(page.Tag.ToString());            
                }                
            }
        }

        private static void SetTexts(DataGridViewColumnCollection dataGridViewColumnCollection) {
            foreach (System.Windows.Forms.DataGridViewColumn column in dataGridViewColumnCollection) {
                if (column.Tag != null) column.HeaderText = GetText((string)column.Tag);
            }
        }

        /// <summary>
        /// Retranslates one control and everything under it. List controls have their items removed
        /// and re-added so each item's shown text is read again, with the selection restored. Then
        /// the context menu, child controls and ToolStrip items are visited, and finally a string
        /// Tag is used as key for Text and tooltip.
        /// </summary>
        public static void SetTexts(Control control) {
            control.Invalidate();
            if (control is ComboBox) {
                m_ChangingList = true;
                ComboBox cmb = (ComboBox)control;
                List<object> lst = new List<object>();
                object selected = cmb.SelectedItem;
                foreach (object o in cmb.Items) {
                    lst.Add(o);
                }
                cmb.Items.Clear();
                foreach (object o in lst) {
                    cmb.Items.Add(o);
                }
                cmb.SelectedItem = selected;
                m_ChangingList = false;
            }
            else if (control is CheckedListBox) {
                m_ChangingList = true;
                CheckedListBox cmb = (CheckedListBox)control;
                List<ChListBoxItem> lst = new List<ChListBoxItem>();                
                object selected = cmb.SelectedItem;
                for (int i = 0; i < cmb.Items.Count; i++) {
                    ChListBoxItem item = new ChListBoxItem();
                    item.m_Item = cmb.Items[i];
                    item.m_State = cmb.GetItemCheckState(i);
                    lst.Add(item);
                }
                cmb.Items.Clear();
                foreach (ChListBoxItem o in lst) {
                    cmb.Items.Add(o.m_Item, o.m_State);
                }

                if (selected != null) {
                    cmb.SelectedItem = selected;
                }

                m_ChangingList = false;
            }
            else if (control is ListBox) {
                m_ChangingList = true;
                ListBox cmb = (ListBox)control;
                List<object> lst = new List<object>();
                object selected = cmb.SelectedItem;
                foreach (object o in cmb.Items) {
                    lst.Add(o);
                }
                cmb.Items.Clear();
                foreach (object o in lst) {
                    cmb.Items.Add(o);
                }

                if (selected != null) {
                    cmb.SelectedItem = selected;
                }
                m_ChangingList = false;
            }
            else if (control is TreeView) {
                SetTexts(((TreeView)control).Nodes);
            }
            else if (control is ContextMenuStrip) {
                SetTexts(((ContextMenuStrip)control).Items);
            }
            else if (control is ListView) {
                SetTexts(((ListView)control).Columns);
                SetTexts(((ListView)control).Items);
                SetTexts(((ListView)control).Groups);
            }
            else if (control is Label) {
                // Labels and LineSeparators get GetText(Tag) here, even for a Tag ending in Hint,
                // before the general Tag step below runs.
                if (control.Tag != null && control.Tag is string && ((string)control.Tag) != "") (control as Label).Text = GetText((string)control.Tag);
            }
            else if (control is LineSeparator) {
                if (control.Tag != null && control.Tag is string && ((string)control.Tag) != "") (control as LineSeparator).Text = GetText((string)control.Tag);
            }
            else if (control is TabControl) {
                SetTexts(control as TabControl);
            }
            
            if (control.ContextMenuStrip != null) SetTexts(control.ContextMenuStrip.Items);

            SetTexts(control.Controls);

            // INational controls handle their own text, so the Tag lookup below is skipped; their
            // children have already been visited.
            if (control is INational) {
                ((INational)control).ChangeLanguage();
                return;
            }
            else if (control is ToolStrip) {
                SetTexts(((ToolStrip)control).Items);
            }


            if (!(control.Tag is string)) return;
            string keys = (string)control.Tag;
            if (keys.Length <= 0) return;
            string text = null;
            string hint = null;

            // A key ending in Hint sets only the tooltip, using the key itself when missing. Any
            // other key sets Text, err(key) if missing, and a tooltip only if key+Hint exists.
            // Example: Tag 'Save' with entries Save and SaveHint sets both; Tag 'Open' with no
            // entries shows 'err(Open)' and no tooltip.
            if (keys.Length >= 4 && keys.Substring(keys.Length - 4)=="Hint") {
                if (!m_Strings.TryGetValue(keys, out hint)) hint = keys;
            } else {
                if (!m_Strings.TryGetValue(keys, out text)) text = "err(" + keys + ")";
                m_Strings.TryGetValue(keys + "Hint", out hint);
            }

            if(hint != null && m_ToolTip != null) m_ToolTip.SetToolTip(control, hint);
            // Null only for Hint keys, which leave the control's Text untouched.
            if (text == null) return;
            control.Text = text;
        }

        /// <summary>
        /// Missing keys come back as err(key) so untranslated places stay visible on screen; a null
        /// key gives err(null).
        /// </summary>
        public static string GetText(string text) {
            if (text == null) return "err(null)";
            string val;
            if (m_Strings.TryGetValue(text, out val)) {
                return val;
            } else {
                return "err(" + text + ")";
            }
        }

        public static bool TextExists(string text) {
            return m_Strings.ContainsKey(text);
        }

        /// <summary>
        /// The form's title uses any non-null Tag via ToString; the form itself gets no tooltip or
        /// INational call, only its controls go through SetTexts(Control).
        /// </summary>
        public static void SetText(Form form) {
            if (form.Tag != null) {
                form.Text = GetText(form.Tag.ToString());
            }
            foreach (Control ctrl in form.Controls) {
                SetTexts(ctrl);
            }
        }

        /// <summary>
        /// Only the children are translated; the UserControl's own Tag and text are left alone.
        /// </summary>
        public static void SetText(UserControl control) {
            foreach (Control ctrl in control.Controls) {
                SetTexts(ctrl);
            }
        }

        /// <summary>
        /// Carries one item with its check state across the Clear and re-add in SetTexts(Control).
        /// </summary>
        class ChListBoxItem {            
            public CheckState m_State;
            public object m_Item;
        }

    }
}
