/*
 * Holds the AT strings for reading and clearing device errors, plus the text read back.
 */
using System.Security.Cryptography;

namespace SydaLin
{
   public class CfgError
   {
       public const string m_ReadString = "at^scerr?\r";
       public const string m_ReadRowString = "^SCERR: ";

       public const string m_ClearString = "at^scerrclear\r";
       public string m_ErrorBuffer; 
   }
}
