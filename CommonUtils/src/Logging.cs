/*
 * Writes log lines into a ListBox that the caller assigns; each method returns without doing
 * anything while no list box is set. With AutoScroll on, the line just touched is selected so it
 * scrolls into view.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace CommonUtils
{
  public class Logging
  {
    private ListBox m_LogListBox = null;
    public int        m_Line = 0;

    public ListBox LogListBox
    {
      get { return m_LogListBox; }
      // Assigning a list box clears its existing items.
      set {
        m_LogListBox = value;                   
        m_LogListBox.Items.Clear();
      }
    }

    private bool m_AutoScroll = false;
    public bool AutoScroll
    {
      get { return m_AutoScroll; }
      set { m_AutoScroll = value; }
    }

    public Logging()
    {
      // AutoScroll starts on here, not at the field's initial false.
      m_AutoScroll = true;
      m_Line       = 0;
    }

    #region Interface

    //Add line at the end of log text.
    public void AddLine(string Line)
    {

      if (string.IsNullOrEmpty(Line)) return;

      if (m_LogListBox == null) return;

      m_LogListBox.Items.Add(Line);

      if (m_AutoScroll)
        m_LogListBox.SelectedIndex = m_LogListBox.Items.Count > 0 ? m_LogListBox.Items.Count - 1 : 0;
    }

    //Add text to the last line of log text
    public void AddToLine(string Line, bool Replace)
    {
      if (m_LogListBox == null) return;
      // With an empty list Idx is 0, which the overload below rejects because 0 >= Count, so
      // nothing is added.
      int idx = m_LogListBox.Items.Count == 0 ? 0 : m_LogListBox.Items.Count - 1;
      AddToLine(Line, idx, Replace);
    }

    public void AddToLine(string Line, int Idx, bool Replace)
    {
      if (m_LogListBox == null) return;
      if (Idx >= m_LogListBox.Items.Count) return;

      // Without Replace the text is appended: "Copying..." plus " done" becomes "Copying... done".
      if (Replace)
        m_LogListBox.Items[Idx] = Line;
      else
        m_LogListBox.Items[Idx] = m_LogListBox.Items[Idx] + Line;

      if (m_AutoScroll)
        m_LogListBox.SelectedIndex = Idx;
    }

    public void Clear()
    {
      if (m_LogListBox == null) return;
      m_LogListBox.Items.Clear();
    }

    #endregion

  }
}
