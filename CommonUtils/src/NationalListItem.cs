/*
 * A list entry whose shown text is m_Text passed through National.GetText on each ToString call.
 */
namespace CommonUtils
{
  public class NationalListItem
  {
    private string m_Text;
    public NationalListItem(string text)
    {
      m_Text = text;
    }
    public override string ToString()
    {
      return National.GetText(m_Text);
    }
  }
}
