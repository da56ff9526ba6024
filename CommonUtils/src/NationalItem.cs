/*
 * NationalItem holds an id, a file, a display name and a CultureInfo, and shows Name when it is
 * listed. NationalItemDef holds the same data with the culture as a string, and each of its fields
 * starts empty.
 */
namespace CommonUtils
{
  public class NationalItem
  {
    public string Id;
    public string File;
    public string Name;
    public System.Globalization.CultureInfo Culture;   
    public NationalItem(string id, string file, string name, System.Globalization.CultureInfo cInfo)
    {
      Id = id;
      File = file;
      Name = name;
      Culture = cInfo;
    }
    public override string ToString()
    {
      return Name;
    }
  }

  public class NationalItemDef
  {
    public string Id;
    public string File;
    public string Name;
    public string Culture;
    public NationalItemDef()
    {
      Id = "";
      File = "";
      Name = "";
      Culture = "";
    }
  }
}
