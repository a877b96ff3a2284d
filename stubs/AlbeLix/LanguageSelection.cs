// Stand-in for the maker's library AlbeLix (AlbeLix.Language), which can't be had.
using System;
using System.ComponentModel;
using System.Globalization;

namespace AlbeLix.Language
{
    /// <summary>
    /// A culture (e.g. "de"), a subculture (e.g. "DE") and the language's name.
    /// </summary>
    public class LanguageSelection
    {
        private String culture = String.Empty;
        private String subculture = String.Empty;
        private String language = String.Empty;

        public LanguageSelection()
        {
        }

        public LanguageSelection(String culture, String subculture)
        {
            this.culture = culture;
            this.subculture = subculture;
        }

        public String Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        public String Subculture
        {
            get { return subculture; }
            set { subculture = value; }
        }

        public String Language
        {
            get { return language; }
            set { language = value; }
        }
    }

    /// <summary>
    /// Turns a LanguageSelection into one string "Culture;Subculture;Language" and back.
    /// </summary>
    public class LanguageSelectionConverter2 : TypeConverter
    {
        private const char SEPARATOR = ';';

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(String) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            String s = value as String;
            if (s == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            String[] parts = s.Split(SEPARATOR, 3);
            LanguageSelection ls = new LanguageSelection(parts[0], parts.Length > 1 ? parts[1] : String.Empty);
            ls.Language = parts.Length > 2 ? parts[2] : String.Empty;
            return ls;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            LanguageSelection ls = value as LanguageSelection;
            if (ls == null || destinationType != typeof(String))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }

            return String.Join(SEPARATOR, ls.Culture, ls.Subculture, ls.Language);
        }
    }
}
