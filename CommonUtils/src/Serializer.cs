/*
 * Reads and writes one object of a given type to an XML file with XmlSerializer, and reports a
 * failed read or write as false.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace CommonUtils
{

  public class Serializer
  {

    #region Static Methods

    /// <summary>
    /// Any open or parse error returns false, and instance then keeps what the caller passed; if
    /// that is null, a new one is built.
    /// </summary>
    static public bool Deserialize(Type type, string file, ref object instance)
    {
      XmlSerializer ser = new XmlSerializer(type);
      bool ret          = true;
      Stream stream     = null;

      try
      {
        stream   = new FileStream(file, FileMode.Open);
        instance = ser.Deserialize(stream);                    
      }
      catch
      {
        ret = false;        
      }
      finally
      {
        if (stream != null) {
          stream.Close();
        } 
      }
      
      // A null result is replaced by an instance from the parameterless constructor, but the call
      // still reports false.
      if (instance == null)
      {
        ret = false;
        ConstructorInfo ci = type.GetConstructor(new Type[]{});
        instance = ci.Invoke(new Object[] { });        
      }
      
      return ret;

    }

    static public bool Serialize(Type type, string file, object instance)
    {
      try {
        XmlSerializer ser = new XmlSerializer(type);
        // FileMode.Create truncates an existing file. The stream is closed on failure too.
        using (Stream stream = new FileStream(file, FileMode.Create))
          ser.Serialize(stream, instance);
      } catch {
        return false;
      }
      return true;
    }

    #endregion
  }
}
