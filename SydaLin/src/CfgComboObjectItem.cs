using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using CsvHelper;
using CsvHelper.Configuration;
using CommonUtils;

namespace SydaLin
{
	/// <summary>
	/// Generic combobox item, contains any object as its value
	/// </summary>
	public class CfgComboObjectItem
	{
		/// <summary>
		/// Label
		/// </summary>
		public string m_Text;

		/// <summary>
		/// Value
		/// </summary>
		public object m_Value;

		/// <summary>
		/// Specifies whether the text should get translated
		/// </summary>
		public bool m_IsNational;

		/// <summary>
		/// Returns combobox item containing specified text, value and isNational flag
		/// </summary>
		/// <param name="text">Text to be displayed in combo</param>
		/// <param name="value">Any value</param>
		/// <param name="isNational">Indicates whether the text should get translated</param>
		public CfgComboObjectItem(string text, object value, bool isNational)
		{
			m_Text = text;
			m_Value = value;
			m_IsNational = isNational;
		}

		/// <summary>
		/// Returns combobox item containing specified text and value, with isNational flag set to true
		/// </summary>
		/// <param name="text">Text to be displayed in combo</param>
		/// <param name="value">Any value</param>
		public CfgComboObjectItem(string text, object value) : this(text, value, true)
		{
		}

		/// <summary>
		/// Sets combobox' selected item according to provided value
		/// </summary>
		/// <param name="box">Combobox</param>
		/// <param name="value">Value which the selected item will be set to</param>
		public static void SetSelectedValue(ComboBox box, object value)
		{
			if (value == null) return;
			foreach (CfgComboObjectItem item in box.Items)
			{
				// m_Value must not be null, because Equals is called on it. When nothing matches,
				// the current selection stays as it is.
				if (item.m_Value.Equals(value))
				{
					box.SelectedItem = item;
					break;
				}
			}
		}

		/// <summary>
		/// Returns value of the selected item of the combobox.
        /// The selected items in combobox have to be of type CfgComboObjectItem
		/// </summary>
		/// <param name="box">Combobox</param>
		/// <returns></returns>
		public static object GetSelectedValue(ComboBox box)
		{
			// Throws NullReferenceException when nothing is selected or the selected item is not a
			// CfgComboObjectItem.
			return (box.SelectedItem as CfgComboObjectItem).m_Value;
		}

		/// <summary>
		/// Returns the item's text, translated if the isNational flag is set
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
            if (m_IsNational != true)
            {
                return m_Text;
            }
            // Untranslated text is returned as it is, without a check that the key exists.
            return National.GetText(m_Text);
		}
	}
}
