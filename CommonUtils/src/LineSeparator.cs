/*
 * Shows a caption, a horizontal line and an optional expander button in a three-column layout.
 * Text is forwarded to the caption label, and ShowExpander widens the third column to 24 pixels or
 * collapses it to 0. IsExpanded and the button's CheckedChanged both update m_Expanded and go
 * through OnExpanded, which swaps the up/down arrow images and raises Expanded.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommonUtils.Properties;

namespace CommonUtils
{
  public partial class LineSeparator : UserControl
  {
    /// <summary>
    /// base.Text is kept in step with the label, so the control's own Text matches what is shown.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
      get { return label2.Text; }
      set
      {
        label2.Text = value;
        base.Text = value;
      }
    }

    private bool m_ShowExpander = false;
    [DefaultValue(false)]
    [Description("Determines if expander is visible")]
    [Browsable(true)]
    public bool ShowExpander
    {
      get { return m_ShowExpander; }
      set
      {
        m_ShowExpander = value;
        SetExpander();
      }
    }

    private bool m_Expanded = false;
    [Browsable(true)]
    [DefaultValue(false)]
    [Description("Determines if expander is expanded")]
    public bool IsExpanded
    {
      get { return m_Expanded; }
      set
      {
        m_Expanded = value;
        // Raises Expanded once, even when the value is unchanged. The button follows, so the next
        // click toggles from this state; a change raises Expanded through its CheckedChanged.
        if (btnExpander.Checked != value)
          btnExpander.Checked = value;
        else
          OnExpanded();
      }
    }

    [Description("")]
    [Browsable(true)]
    public event EventHandler Expanded;
    /// <summary>
    /// Expanded is raised with null event args, so handlers read IsExpanded to get the new state.
    /// </summary>
    protected virtual void OnExpanded()
    {
      SetImage(m_Expanded);
      if (Expanded != null) Expanded(this, null);
    }

    public LineSeparator()
    {
      InitializeComponent();
      // Applied after InitializeComponent so the designer's 24-pixel expander column starts
      // hidden, since m_ShowExpander is false.
      SetExpander();
    }

    private void SetExpander()
    {
      tableLayoutPanel3.ColumnStyles[2].Width = m_ShowExpander ? 24 : 0;
      SetImage(m_Expanded);
    }

    /// <summary>
    /// The checked and unchecked images get the same picture, so the arrow follows isExpanded only:
    /// up when expanded, down when collapsed.
    /// </summary>
    private void SetImage(bool isExpanded)
    {   
     btnExpander.HoverImage = isExpanded ? Resources.expander_up_hoover : Resources.expander_down_hoover;
     btnExpander.CheckedImage = isExpanded ? Resources.expander_up : Resources.expander_down;
     btnExpander.UncheckedImage = isExpanded ? Resources.expander_up : Resources.expander_down; 
    }

    private void btnExpander_CheckedChanged(object sender, EventArgs e)
    {
      m_Expanded = btnExpander.Checked;
      OnExpanded();
    }

  }
}
