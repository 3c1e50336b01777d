/*
 * Builds a map from names to property descriptors for four consecutive 47-byte train records. Each
 * record gets the same keys under a train-number prefix, and each property is given its absolute
 * index in the block. The constructor flag decides whether the four records are numbered 1 to 4 or
 * 5 to 8.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties
{
    /// <summary>
    /// Свойства объектов для ШС
    /// </summary>
    internal class TrainPropertyProvider : IPropertyProvider
    {
        /// <summary>
        /// True names the records train1 to train4, and false names them train5 to train8.
        /// </summary>
        private readonly bool _isFirstPart;

        internal TrainPropertyProvider(bool isFirstPart) => _isFirstPart = isFirstPart;
        public IReadOnlyDictionary<string, ConfigProperty> GetProperties()
        {
            const int trainSize = 47;
            var dic = new Dictionary<string, ConfigProperty>();

            for (var i = 0; i < 4; i++)
            {
                // Record i starts at i * 47, so the records begin at offsets 0, 47, 94 and 141.
                var baseIndex = i * trainSize;
                // With _isFirstPart false and i = 2 the prefix is train7_, so train7_tr_rst_time
                // maps to index 94 + 8 = 102.
                var prefix = $"train{i + (_isFirstPart ? 1 : 5)}_";
                // Offsets advance by two after each UShortConfigProperty and by one after each
                // ByteConfigProperty. Inserting or widening a field shifts every later offset in
                // the record.
                dic.Add(prefix + $"tr_name", new UShortConfigProperty(baseIndex + 0));
                dic.Add(prefix + $"tr_pup_time", new ByteConfigProperty(baseIndex + 2));
                dic.Add(prefix + $"tr_pos_time", new UShortConfigProperty(baseIndex + 3));
                dic.Add(prefix + $"tr_neg_time", new UShortConfigProperty(baseIndex + 5));
                dic.Add(prefix + $"tr_msr_number", new ByteConfigProperty(baseIndex + 7));
                dic.Add(prefix + $"tr_rst_time", new ByteConfigProperty(baseIndex + 8));
                dic.Add(prefix + $"tr_rpt_time", new ByteConfigProperty(baseIndex + 9));
                dic.Add(prefix + $"tr_cnf_time", new ByteConfigProperty(baseIndex + 10));
                dic.Add(prefix + $"tr_pos_trsh1", new UShortConfigProperty(baseIndex + 11));
                dic.Add(prefix + $"tr_pos_trsh2", new UShortConfigProperty(baseIndex + 13));
                dic.Add(prefix + $"tr_pos_trsh3", new UShortConfigProperty(baseIndex + 15));
                dic.Add(prefix + $"tr_neg_trsh1", new UShortConfigProperty(baseIndex + 17));
                dic.Add(prefix + $"tr_neg_trsh2", new UShortConfigProperty(baseIndex + 19));
                dic.Add(prefix + $"tr_neg_trsh3", new UShortConfigProperty(baseIndex + 21));
                dic.Add(prefix + $"tr_neg_trsh4", new UShortConfigProperty(baseIndex + 23));
                // The twenty area bytes are named tr_areaXY. X runs 1 to 4 fastest and Y runs 1 to
                // 5, at offset 25 + (Y - 1) * 4 + (X - 1), so tr_area23 sits at 25 + 8 + 1 = 34.
                dic.Add(prefix + $"tr_area11", new ByteConfigProperty(baseIndex + 25));
                dic.Add(prefix + $"tr_area21", new ByteConfigProperty(baseIndex + 26));
                dic.Add(prefix + $"tr_area31", new ByteConfigProperty(baseIndex + 27));
                dic.Add(prefix + $"tr_area41", new ByteConfigProperty(baseIndex + 28));
                dic.Add(prefix + $"tr_area12", new ByteConfigProperty(baseIndex + 29));
                dic.Add(prefix + $"tr_area22", new ByteConfigProperty(baseIndex + 30));
                dic.Add(prefix + $"tr_area32", new ByteConfigProperty(baseIndex + 31));
                dic.Add(prefix + $"tr_area42", new ByteConfigProperty(baseIndex + 32));
                dic.Add(prefix + $"tr_area13", new ByteConfigProperty(baseIndex + 33));
                dic.Add(prefix + $"tr_area23", new ByteConfigProperty(baseIndex + 34));
                dic.Add(prefix + $"tr_area33", new ByteConfigProperty(baseIndex + 35));
                dic.Add(prefix + $"tr_area43", new ByteConfigProperty(baseIndex + 36));
                dic.Add(prefix + $"tr_area14", new ByteConfigProperty(baseIndex + 37));
                dic.Add(prefix + $"tr_area24", new ByteConfigProperty(baseIndex + 38));
                dic.Add(prefix + $"tr_area34", new ByteConfigProperty(baseIndex + 39));
                dic.Add(prefix + $"tr_area44", new ByteConfigProperty(baseIndex + 40));
                dic.Add(prefix + $"tr_area15", new ByteConfigProperty(baseIndex + 41));
                dic.Add(prefix + $"tr_area25", new ByteConfigProperty(baseIndex + 42));
                dic.Add(prefix + $"tr_area35", new ByteConfigProperty(baseIndex + 43));
                // The last mapped byte is offset 44, so offsets 45 and 46 of each record have no
                // key.
                dic.Add(prefix + $"tr_area45", new ByteConfigProperty(baseIndex + 44));
            }
            return dic;
        }
    }
}
