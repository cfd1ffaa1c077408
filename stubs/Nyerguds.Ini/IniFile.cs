/*
 * Stand-in for the Nyerguds.Ini library, an outside library that no package registry serves. It
 * holds only the members that the program calls, and hands the reading and writing of the file on
 * to ini-parser-netstandard, adding the boolean modes and the typed get and set.
 */
using System;
using System.Globalization;
using System.IO;
using IniParser;
using IniParser.Model;

namespace Nyerguds.Ini
{

    public enum BooleanMode
    {
        TRUE_FALSE,
        YES_NO
    }

    public class IniFile
    {

        private readonly string FilePath;
        private readonly string TrueWord;
        private readonly string FalseWord;
        private readonly FileIniDataParser Parser;
        private readonly IniData Data;

        /// <summary>
        /// Reads the file at once; a missing file reads as empty. Section and key names are matched
        /// case-insensitively and keep their spelling from the file when written back.
        /// </summary>
        public IniFile(string path, BooleanMode mode)
        {
            FilePath = path;
            TrueWord = mode == BooleanMode.YES_NO ? "yes" : "true";
            FalseWord = mode == BooleanMode.YES_NO ? "no" : "false";
            Parser = new FileIniDataParser();
            Parser.Parser.Configuration.CaseInsensitive = true;
            Parser.Parser.Configuration.AssigmentSpacer = "";
            Data = Parser.Parser.Parse(File.Exists(path) ? File.ReadAllText(path) : "");
        }

        public string GetStringValue(string section, string key, string defaultValue)
        {
            KeyDataCollection keys = Data.Sections[section];
            string value = keys == null ? null : keys[key];
            return value ?? defaultValue;
        }

        /// <summary>
        /// Only the two words of this file's mode count, in any case; anything else gives the
        /// default.
        /// </summary>
        public bool GetBoolValue(string section, string key, bool defaultValue)
        {
            string value = GetStringValue(section, key, "");

            if (value.Equals(TrueWord, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (value.Equals(FalseWord, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return defaultValue;
        }

        public void SetStringValue(string section, string key, string value)
        {
            if (!Data.Sections.ContainsSection(section))
            {
                Data.Sections.AddSection(section);
            }

            Data.Sections[section][key] = value;
        }

        public void SetBoolValue(string section, string key, bool value)
        {
            SetStringValue(section, key, value ? TrueWord : FalseWord);
        }

        public void SetIntValue(string section, string key, int value)
        {
            SetStringValue(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        public void WriteIni()
        {
            File.WriteAllText(FilePath, Data.ToString());
        }

    }

}
