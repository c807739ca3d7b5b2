using System.Collections.Generic;
using UnityEngine;

namespace Language
{
    /// <summary>
    /// Texts by file and key. A language file is the Resources TextAsset "Language/&lt;file&gt;",
    /// one "key=value" per line ('#' starts a comment line). A key that no file gives falls back to
    /// the default text. Either way the text is then formatted with the arguments.
    /// </summary>
    public class LanguageService
    {
        private static LanguageService instance;

        public static LanguageService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguageService();
                }
                return instance;
            }
        }

        private const string LanguagePath = "Language/";

        private readonly Dictionary<string, Dictionary<string, string>> files = new Dictionary<string, Dictionary<string, string>>();

        public string GetFromFile(string file, string key, string defaultText, params object[] args)
        {
            string text;
            if (!GetFile(file).TryGetValue(key, out text))
            {
                text = defaultText;
            }

            if (args == null || args.Length == 0)
            {
                return text;
            }
            return string.Format(text, args);
        }

        private Dictionary<string, string> GetFile(string file)
        {
            Dictionary<string, string> texts;
            if (files.TryGetValue(file, out texts))
            {
                return texts;
            }

            texts = new Dictionary<string, string>();
            TextAsset asset = Resources.Load<TextAsset>(LanguagePath + file);
            if (asset != null)
            {
                foreach (string rawLine in asset.text.Split('\n'))
                {
                    string line = rawLine.Trim();
                    int separator = line.IndexOf('=');
                    if (line.Length == 0 || line.StartsWith("#") || separator <= 0)
                    {
                        continue;
                    }
                    texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim().Replace("\\n", "\n");
                }
            }
            files[file] = texts;
            return texts;
        }
    }
}
