/*
 * Reads a line-based parameter definition file into a Dbi. Get looks for a file whose path
 * contains the configured name plus ".dbi". It searches first in a subfolder of the application
 * base directory named after the culture's two-letter language code, then in the invariant
 * culture's folder. A line containing an [OBJ_name] tag opens a new object, and each later line
 * matching "name, type[, size][ // comment]" adds a parameter to the most recently opened object.
 * Any failure, including a missing file, is rethrown as a CommonException that carries only the
 * original message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using dralaria.boilerplate.common.exceptions;
using dralaria.boilerplate.common.models;

namespace dralaria.boilerplate.common.localization
{
    public class DbiLoader
    {
        readonly string _fileName;
        readonly CultureInfo _cultureInfo;

        public DbiLoader(string fileName, CultureInfo culture)
        {
            _fileName = fileName;
            _cultureInfo = culture;
        }

        public Dbi Get()
        {
            try
            {
                var dir = AppContext.BaseDirectory;
                var localizationSubfolderPath = Path.Combine(dir, _cultureInfo.TwoLetterISOLanguageName);
                var invariantLocalizationSubfolderPath = Path.Combine(dir, CultureInfo.InvariantCulture.TwoLetterISOLanguageName);

                // FindFile returns null both when the folder does not exist and when it has no
                // matching file, so either case falls back to the invariant folder.
                var file = FindFile(localizationSubfolderPath) ?? FindFile(invariantLocalizationSubfolderPath);
                if (string.IsNullOrEmpty(file))
                    throw new CommonException($"DBI File has not been found in {_cultureInfo.TwoLetterISOLanguageName} and iv");


                var objs = new List<DbiObject?>();
                DbiObject? outObject = null;
                using (var sr = new StreamReader(file)) 
                { 
                    
                    while (!sr.EndOfStream)
                    {
                        var line = sr.ReadLine();
                        if (line == null)
                            continue;

                        var match = Regex.Match(line, "\\[OBJ_(?<obj>\\w+)\\]");
                        if (match.Success)
                        {
                            objs.Add(new DbiObject() { ObjectName = match.Groups["obj"].Value});
                            // DbiObject is a struct, so outObject holds a copy, but the copy
                            // shares the same ObjectParams list, which is why parameters added
                            // through outObject appear in objs.
                            outObject = objs.LastOrDefault().Value;
                        }
                        else
                        {
                            // Both patterns match anywhere in the line. Example: "Id, int, 4 //
                            // key" gives Name Id, Type int, Size 4, Description key, while "Id,
                            // int" leaves Size and Description null. Lines before the first object
                            // tag are ignored because outObject is still null.
                            match = Regex.Match(line, "\\s*(?<name>\\w+)\\s*,\\s*(?<dbtype>\\w+)\\s*(,\\s*(?<size>\\w+)\\s*)?(\\s*//\\s*(?<comment>\\w+)\\s*)?");
                            if (outObject!=null && match.Success)
                            {
                                var param = new ObjectParam()
                                {
                                    Name = match.Groups["name"].Value,
                                    Type = match.Groups["dbtype"].Success ? match.Groups["dbtype"].Value : null,
                                    Size = match.Groups["size"].Success ? match.Groups["size"].Value : null,
                                    Description = match.Groups["comment"].Success ? match.Groups["comment"].Value : null
                                };

                                outObject.Value.ObjectParams.Add(param);
                            }
                        }
                    }
                }

                // Objects keep the order in which their tags appeared in the file.
                return new Dbi()
                {
                    Objects = objs.Where(x => x!= null).Select(x=>x!.Value).ToArray()
                };
            }
            catch (Exception ex)
            {
                throw new CommonException($"Loading params finished with errors: {ex.Message}");
            }

        }

        string? FindFile(string path)
        {
            if (!Directory.Exists(path))
                return null;

            // The name is matched as a substring of the full path and the first enumerated hit
            // wins, so with name "db" a file called "mydb.dbi" also matches.
            return Directory.EnumerateFiles(path).FirstOrDefault(x => x.Contains(_fileName + ".dbi"));
        }

    }
}
