/*
 * Reads named .con configuration files from the ConConfig folder under the application base
 * directory. It can return the raw text, a parsed ConfigData, or one entry's custom SQL. Every
 * public method resolves its path through GetConfigPath first, so the folder check applies to all
 * of them.
 */
using System;
using System.IO;
using SystemFramework.ConConfig;

namespace BusinessFacade.His.Common
{
	public class ConConfigFacade:MarshalByRefObject
	{
		public string GetFileContent(string name)
		{
            try
            {
                
                XmlOperator xml = new XmlOperator();
                return xml.GetXml(GetConfigPath(name));
            }
            catch (Exception exc)
            {
                throw exc;
            }
		}

		public string GetSql(string name, string dataName)
		{
            try
            {
                XmlOperator xml = new XmlOperator();
                ConfigData data = xml.Load(GetConfigPath(name));
                DataEntry dataEntry = null;
                foreach (DataEntry entry in data.DataEntityList)
                {
                    // There is no break, so if several entries share the name, the last one wins;
                    // if none match, dataEntry stays null and null is returned below.
                    if (entry.Name == dataName)
                    {
                        dataEntry = entry;
                    }
                }
                if (dataEntry != null)
                    return dataEntry.Sql.CustomSql;

                return null;
            }
            catch (Exception exc)
            {
                throw exc;
            }
		}

		public ConfigData GetData(string name)
		{
            try
            {
                XmlOperator xml = new XmlOperator();
                return xml.Load(GetConfigPath(name));
            }
            catch (Exception exc)
            {
                throw exc;
            }
		}

		private static string GetConfigPath(string name)
		{
            string baseDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + "ConConfig\\");
            // ".con" is appended only when the name doesn't already contain it anywhere: "Report"
            // becomes ConConfig\Report.con, while "a.con" is used as is.
            string path = Path.GetFullPath(baseDir + name + (name.IndexOf(".con") >= 0 ? "" : ".con"));
            // GetFullPath collapses ".." segments, so a name that resolves outside the ConConfig
            // folder fails this prefix test and throws.
            if (!path.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid configuration file name.", "name");
            return path;
		}
	}
}
