/*
 * Makes a CheckBox drawn as a button into an image button: the background image is picked from a
 * five-slot array by CheckState. Slots 3 and 4 hold hover images, shown on mouse enter and
 * replaced on mouse leave. Each check-state change first raises BeforeSelect, whose handler may
 * veto; a veto forces the button unchecked, and otherwise AfterSelect follows. Both outcomes then
 * refresh the small left image and the background. Image setters refresh at once, so the array
 * must exist before any property is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonUtils;

namespace CommonUtils
{
  public class ThreeStateButton : CheckBox
  {
    #region Events

    /// <summary>
    /// Handlers set abort to true to veto the new check state.
    /// </summary>
    public delegate void BeforeSelectDel(ThreeStateButton btn, ref bool abort);
    public event BeforeSelectDel BeforeSelect;

    public delegate void AfterSelectDel(ThreeStateButton btn);
    public event AfterSelectDel AfterSelect;
    #endregion

    #region Image Properties

    /// <summary>
    /// use an array to keep images in because
    /// the order is quite natural - from Unchecked to Indeterminate.
    /// We do rely on that in RefreshImage method
    /// </summary>
    private Image[] m_buttonImages = null;

    [Description("Image used for Unchecked state of button")]
    [Category("Images")]
    [Browsable(true)]
    public Image UncheckedImage
    {
      get { return m_buttonImages[(int)CheckState.Unchecked]; }
      set {
        m_buttonImages[(int)CheckState.Unchecked] = value;
        RefreshImage();
      }
    }

    [Description("Image used for Checked state of button")]
    [Browsable(true)]
    [Category("Images")]
    public Image CheckedImage
    {
      get { return m_buttonImages[(int)CheckState.Checked]; }
      set {
        m_buttonImages[(int)CheckState.Checked] = value;
        RefreshImage();
      }
    }

    private Image m_CheckedSmallImage = null;
    [Description("Left small image used for Checked state of button")]
    [Browsable(true)]
    [Category("Images")]
    public Image CheckedSmallImage
    {
      get { return m_CheckedSmallImage; }
      set { 
        m_CheckedSmallImage = value;
        RefreshSmallImage(); 
      }
    }

    private Image m_UncheckedSmallImage = null;
    [Category("Images")]
    [Browsable(true)]
    [Description("Left small image used for Unchecked state of button")]
    public Image UncheckedSmallImage
    {
      get { return m_UncheckedSmallImage; }
      set { 
        m_UncheckedSmallImage = value;
        RefreshSmallImage(); 
      }
    }

    private bool m_UseCheckedSmallImage = false;
    [DefaultValue(false)]
    [Description("Determines if checked small image is used.")]
    [Browsable(true)]
    [Category("Images")]
    public bool UseCheckedSmallImage
    {
      get { return m_UseCheckedSmallImage; }
      set {
        m_UseCheckedSmallImage = value;
        RefreshSmallImage();
      }
    }

    [Description("Image used for Indeterminate state of button")]
    [Category("Images")]
    [Browsable(true)]
    public Image IndeterminateImage
    {
      get { return m_buttonImages[(int)CheckState.Indeterminate]; }
      set {
        m_buttonImages[(int)CheckState.Indeterminate] = value;
        RefreshImage();
      }
    }

    [Description("Image used when mouse is over the button and UseHoverImage is true")]
    [Browsable(true)]
    [Category("Images")]
    public Image HoverImage
    {
      get {
        // When slot 4 is set it is used while Checked (also true for Indeterminate); otherwise it
        // is always slot 3.
        return m_buttonImages[3 + (m_buttonImages[4] != null && Checked ? 1 : 0)];
      }
      set {
        // isUsed together with a null slot afterwards means null was assigned while slot 3 was
        // already null, and only then is UseHoverImage switched off. Assigning null over an
        // existing image keeps the flag as it was.
        bool isUsed = ReferenceEquals(m_buttonImages[3], value);

        m_buttonImages[3] = value;
        if (isUsed && (m_buttonImages[3] == null))
        {
          UseHoverImage = false;
        }

        RefreshImage();
      }
    }

    [Category("Images")]
    [Description("Image used when mouse is over the button and UseHoverImage is true")]
    [Browsable(true)]
    public Image HoverImageChecked
    {
      get { return m_buttonImages[4]; }
      set {
        // (int)CheckState.Checked + 3 is slot 4, the same slot the getter reads.
        bool isUsed = Object.ReferenceEquals(m_buttonImages[(int)CheckState.Checked + 3], value);

        m_buttonImages[(int)CheckState.Checked + 3] = value;
        if (isUsed && (m_buttonImages[(int)CheckState.Checked + 3] == null))
        {
          UseHoverImage = false;
        }

        RefreshImage();
      }
    }

    private bool m_useHoverImage = true;
    [Browsable(true)]
    [Category("Images")]
    [Description("Enables using of HoverImage. HoverImage MUST be NOT null")]
    public bool UseHoverImage
    {
      get
      {
        return m_useHoverImage;
      }
      set
      {
        m_useHoverImage = value;
        // Hover handlers are attached only here, so HoverImage must be set before UseHoverImage is
        // assigned true, as LineSeparator's InitializeComponent does. Each true assignment adds
        // one more handler pair, and a false one removes a pair, because delegates to the same
        // method and target compare equal.
        if (m_useHoverImage && (HoverImage != null))
        {

          this.MouseEnter += new EventHandler(ThreeStateButton_MouseEnter);
          this.MouseLeave += new EventHandler(ThreeStateButton_MouseLeave);
        }
        else
        {
          this.MouseEnter -= new EventHandler(ThreeStateButton_MouseEnter);
          this.MouseLeave -= new EventHandler(ThreeStateButton_MouseLeave);
        }
      }
    }

    private void ThreeStateButton_MouseLeave(object sender, EventArgs e)
    {
      RefreshImage();
    }

    /// <summary>
    /// HoverImage depends on Checked, so the checked hover picture is shown when slot 4 is set and
    /// the button is checked.
    /// </summary>
    private void ThreeStateButton_MouseEnter(object sender, EventArgs e)
    {
      this.BackgroundImage = HoverImage;
    }
    #endregion

    public ThreeStateButton()
      : base()
    {
      // Created before InitializeComponent because each image property indexes into it.
      m_buttonImages = new Image[5];
      InitializeComponent();
      CheckStateChanged += ThreeStateButton_CheckStateChanged;
      CheckState = CheckState;
    }

    public bool m_Abort = false;
    private void ThreeStateButton_CheckStateChanged(object sender, EventArgs e)
    {
      // Entering with m_Abort already set means this is the nested event caused by Checked = false
      // below, so the flag is cleared and nothing else happens.
      if (m_Abort) {
        m_Abort = false;
        return;
      }
      m_Abort = false;

      // With no BeforeSelect handler, m_Abort stays false and the change goes through.
      if (BeforeSelect != null) BeforeSelect(this, ref m_Abort);
      
      if (!m_Abort)
      {
        if (AfterSelect != null) AfterSelect(this);
      }
      else {
        // A veto always ends unchecked, whatever state was attempted. When the button already was
        // unchecked no nested call clears the flag, so it is cleared here.
        Checked = false;
        m_Abort = false;
      }

      // Needed in the veto branch too: the nested call returned before refreshing, so this step
      // shows the final unchecked images.
      RefreshSmallImage();
      RefreshImage();
    }

    private void RefreshImage()
    {
      // Unchecked, Checked and Indeterminate map to slots 0, 1 and 2; a null slot leaves the
      // button with no background image.
      this.BackgroundImage = m_buttonImages[(int)CheckState];
    }

    private void RefreshSmallImage()
    {
      // When the flag is off, the Image property is left as it was. Checked is also true for
      // Indeterminate, so that state shows the checked small image.
      if (m_UseCheckedSmallImage)
      {
        if (Checked)
          this.Image = m_CheckedSmallImage;
        else
          this.Image = m_UncheckedSmallImage;
      }
    }

    #region Designer Members
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // ThreeStateButton
      //
      this.Appearance = System.Windows.Forms.Appearance.Button;
      this.ResumeLayout(false);
    }
    #endregion //Designer Members
  }
}
