// Stand-in for the maker's pRoMiSeLanguage library, which can't be had here:
// reads the texts of one form in one language, in file order, from a language XML file.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace pRoMiSeLanguage
{
    public class Language_Data
    {
        public string Lang { get; set; }
    }

    public class pRoMiSeLanguage
    {
        public static List<Language_Data> ListLangInfo(int formID, int unused1, int unused2, int langID, string filePath)
        {
            List<Language_Data> langData = new List<Language_Data>();
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath.Replace('\\', Path.DirectorySeparatorChar));

            foreach (XmlNode text in doc.SelectNodes("//Form[@ID='" + formID + "' and @LangID='" + langID + "']/Text"))
            {
                langData.Add(new Language_Data { Lang = text.InnerText });
            }
            return langData;
        }
    }
}
