/*
 * Returns the translated text for a localization id. When no text exists it returns the id itself,
 * so a missing key still shows something readable.
 */
using System.Windows.Forms;
using SydaLin.CfgControls;
using CommonUtils;

namespace SydaLin
{
	// some common static helper functions
	public class Common
    {
        public static string GetLocalizedString(string locId)
        {
            if (National.TextExists(locId) == true)
            {
                return National.GetText(locId);
            }
            else
            {
                return locId;
            }
        }
    }
}
