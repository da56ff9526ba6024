/*
 * Turns objects into XML text, XmlWriter output or files and back again with XmlSerializer.
 * Overloads taking extraTypes get their serializer from GetSerializer, which keeps one per
 * type-and-extra-types key in a locked static dictionary. Overloads without extraTypes build a new
 * XmlSerializer on each call. The string overloads wrap a StringWriter or StringReader and close
 * it in finally. SaveAs serializes into a MemoryStream before touching the file, and Open reads
 * the file through an XmlReader; the shorter SaveAs and Open overloads fill in UTF-8 and null
 * extra types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace CommonUtils
{
  /// <summary>
  /// Static wrappers around XmlSerializer; a serializer for T and extraTypes is built once and kept.
  /// </summary>
  public class GenericSerializer
  {
    // XmlSerializer caches only the constructors without extra types; any other builds and loads
    // a new assembly on each call, which is never unloaded.
    private static Dictionary<string, XmlSerializer> m_Serializers = new Dictionary<string, XmlSerializer>();

    /// <summary>
    /// Returns one shared XmlSerializer per type plus extra-type list. The first call for a key
    /// builds it and later calls get the same instance; concurrent callers wait on the dictionary
    /// lock while it is built.
    /// </summary>
    private static XmlSerializer GetSerializer(Type type, Type[] extraTypes)
    {
      // For Foo with extraTypes {A, B} the key is the assembly-qualified names of Foo, A and B
      // joined by '|'. {B, A} yields another key and a second serializer, while null and an empty
      // array both leave just Foo's name.
      string key = type.AssemblyQualifiedName;
      if (extraTypes != null)
        foreach (Type extra in extraTypes) key += "|" + extra.AssemblyQualifiedName;
      lock (m_Serializers)
      {
        XmlSerializer serializer;
        if (!m_Serializers.TryGetValue(key, out serializer))
        {
          // Built inside the lock, so two threads asking for the same new key never both construct
          // it.
          serializer = new XmlSerializer(type, extraTypes);
          m_Serializers[key] = serializer;
        }
        return serializer;
      }
    }

    #region serialization

    /// <summary>
    /// Returns the whole document as a string; because a StringWriter reports UTF-16, the XML
    /// declaration names that encoding.
    /// </summary>
    public static string Serialize<T>(T obj)
    {
      XmlSerializer xmlSerializer = null;
      StringWriter stringWriter = null;
      
      try
      {
        xmlSerializer = new XmlSerializer(typeof(T));
        stringWriter = new StringWriter();
        xmlSerializer.Serialize(stringWriter, obj);
        stringWriter.Flush();
        return stringWriter.ToString();
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        // Runs whether Serialize succeeded or threw, so the writer is released in both cases.
        if (stringWriter != null)
        {
          stringWriter.Close();
          stringWriter.Dispose();
        }
      }
    }

    public static string Serialize<T>(T obj, Type[] extraTypes)
    {
      XmlSerializer xmlSerializer = null;
      StringWriter stringWriter = null;

      try
      {
        xmlSerializer = GetSerializer(typeof(T), extraTypes);
        stringWriter = new StringWriter();
        xmlSerializer.Serialize(stringWriter, obj);
        stringWriter.Flush();
        return stringWriter.ToString();
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        if (stringWriter != null)
        {
          stringWriter.Close();
          stringWriter.Dispose();
        }
      }
    }

    /// <summary>
    /// Writes into the caller's writer without flushing or closing it; the caller owns the writer.
    /// </summary>
    public static void Serialize<T>(T obj, XmlWriter writer)
    {
      XmlSerializer ser = new XmlSerializer(typeof(T));
      ser.Serialize(writer, obj);
    }

    public static void Serialize<T>(T obj, XmlWriter writer, Type[] extraTypes)
    {
      XmlSerializer ser = GetSerializer(typeof(T), extraTypes);
      ser.Serialize(writer, obj);
    }

    #endregion

    #region deserialization

    /// <summary>
    /// Reads the object from the reader's current position and leaves the reader open for the
    /// caller.
    /// </summary>
    public static T Deserialize<T>(XmlReader reader)
    {
      XmlSerializer deserializer = new XmlSerializer(typeof(T));
      return (T)deserializer.Deserialize(reader);
    }

    public static T Deserialize<T>(XmlReader reader, Type[] extraTypes)
    {
      XmlSerializer deserializer = GetSerializer(typeof(T), extraTypes);
      return (T)deserializer.Deserialize(reader);
    }

    public static T Deserialize<T>(string XML)
    {
      // Null or empty text yields default(T), which is null for classes, instead of an
      // XmlSerializer error.
      if (XML == null || XML == string.Empty) return default(T);

      XmlSerializer xmlSerializer = null;
      StringReader stringReader = null;

      try 
      {
        xmlSerializer = new XmlSerializer(typeof(T));
        stringReader = new StringReader(XML);
        return (T)xmlSerializer.Deserialize(stringReader);        
      }      
      catch (Exception ex) 
      {
        throw ex;
      } finally {
        if (stringReader != null)
        {
          stringReader.Close();
          stringReader.Dispose();
        }
      }      
    }

    public static T Deserialize<T>(string XML, Type[] extraTypes)
    {
      if (XML == null || XML == string.Empty) return default(T);

      XmlSerializer xmlSerializer = null;
      StringReader stringReader = null;

      try
      {
        xmlSerializer = GetSerializer(typeof(T), extraTypes);
        stringReader = new StringReader(XML);
        return (T)xmlSerializer.Deserialize(stringReader);
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        if (stringReader != null)
        {
          stringReader.Close();
          stringReader.Dispose();
        }
      }
    }

    #endregion

    #region Save / Open

    /// <summary>
    /// Serializes Obj to FileName and creates any missing folders first. A FileName without a
    /// folder part is written relative to the current directory.
    /// </summary>
    public static void SaveAs<T>(T Obj, string FileName, Encoding encoding, Type[] extraTypes)
    {
      string dirName = Path.GetDirectoryName(FileName);
      if (!string.IsNullOrEmpty(dirName))
      {
        DirectoryInfo di = new DirectoryInfo(dirName);
        if (!di.Exists) di.Create();
      }
      XmlDocument xdoc = new XmlDocument();

      XmlWriterSettings writerSettings = new XmlWriterSettings();
      writerSettings.Indent = true;
      writerSettings.Encoding = encoding;
      // Disposing the writer also closes the MemoryStream; ToArray still returns its bytes
      // afterwards.
      writerSettings.CloseOutput = true;
      // Characters outside the XML range are not rejected here, and Open turns the check off too,
      // so such files read back.
      writerSettings.CheckCharacters = false;
      // The text is built in memory first, so a failed serialization keeps the old file.
      MemoryStream stream = new MemoryStream();
      using (XmlWriter writer = XmlWriter.Create(stream, writerSettings))
      {
        // Null extraTypes takes the overload that builds a fresh serializer instead of the cached
        // one.
        if (extraTypes != null)
          Serialize<T>(Obj, writer, extraTypes);
        else  
          Serialize<T>(Obj, writer);
        writer.Flush();
        xdoc.Save(writer);        
      }
      if (File.Exists(FileName))
        File.Delete(FileName);
      File.WriteAllBytes(FileName, stream.ToArray());
    }

    public static void SaveAs<T>(T Obj, string FileName, Type[] extraTypes)
    {
      SaveAs(Obj, FileName, Encoding.UTF8, extraTypes);
    }

    public static void SaveAs<T>(T Obj, string FileName, Encoding encoding)
    {
      SaveAs(Obj, FileName, encoding, null);
    }

    public static void SaveAs<T>(T Obj, string FileName)
    {
      SaveAs(Obj, FileName, Encoding.UTF8);
    }

    public static T Open<T>(string FileName, Type[] extraTypes)
    {
      T result = default(T);
      // A missing file returns default(T) rather than throwing, but a file that exists and fails
      // to parse still throws.
      if (File.Exists(FileName))
      {
        XmlReaderSettings settings = new XmlReaderSettings();
        // Disposing the reader also closes the file.
        settings.CloseInput = true;
        settings.CheckCharacters = false;
        using (XmlReader reader = XmlReader.Create(FileName, settings))
        {
          reader.ReadOuterXml();
          if (extraTypes != null)
            result = Deserialize<T>(reader, extraTypes);
          else
            result = Deserialize<T>(reader);
        }
      }
      return result;
    }

    public static T Open<T>(string FileName)
    {
      return Open<T>(FileName, null);
    }
    #endregion
  }
}
