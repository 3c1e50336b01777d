/*
 * Deserializes an XML resource description into a Ddi, locating the file the same way as
 * DbiLoader. It looks for a path containing the configured name plus ".ddi", first in the
 * culture's two-letter language folder under the application base directory, then in the invariant
 * folder. Every failure is wrapped in a plain Exception that keeps the original as its inner
 * exception.
 */
using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using dralaria.boilerplate.common.models;

namespace dralaria.boilerplate.common.localization
{
    public class DdiLoader
    {
        readonly string _fileName;
        readonly CultureInfo _cultureInfo;

        public DdiLoader(string fileName, CultureInfo culture)
        {
            _fileName = fileName;
            _cultureInfo = culture;
        }

        public Ddi Get()
        {
            try
            {
                var dir = AppContext.BaseDirectory;
                var localizationSubfolderPath = Path.Combine(dir, _cultureInfo.TwoLetterISOLanguageName);
                var invariantLocalizationSubfolderPath = Path.Combine(dir, CultureInfo.InvariantCulture.TwoLetterISOLanguageName);

                var file = FindFile(localizationSubfolderPath) ?? FindFile(invariantLocalizationSubfolderPath);
                // A missing file raises NullReferenceException here, which the catch below
                // converts like any other error.
                if (string.IsNullOrEmpty(file))
                    throw new NullReferenceException("Ddi File has not been found in " + file);

                var xmlser = new XmlSerializer(typeof(Ddi));
                // FileShare.Read lets other readers open the file while it is being deserialized.
                using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                    if (xmlser.Deserialize(stream) is Ddi outObject)
                        return outObject;

                // Reached only when deserialization yields something that is not a Ddi, such as
                // null.
                throw new NullReferenceException("Ddi is null");
            }
            catch (Exception ex)
            {
                throw new Exception("Load resources finished with errors: " + ex.Message, ex);
            }
        }

        string? FindFile(string path)
        {
            if (!Directory.Exists(path))
                return null;

            return Directory.EnumerateFiles(path).FirstOrDefault(x => x.Contains(_fileName + ".ddi"));
        }
    }
}
