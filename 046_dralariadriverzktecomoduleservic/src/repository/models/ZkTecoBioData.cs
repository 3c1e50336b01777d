/*
 * Holds one biometric data entry for a user, with its pin, numbering, validity, duress, type,
 * version and format fields and the data as a string, optionally linked to its ZkTecoPerson.
 */
using System;

namespace dralaria.driver.zkteco.module.services.repository.models
{
    public record ZkTecoBioData
    {
        public string UserUid { get; set; } = string.Empty;

        public int Pin { get; set; }

        public int No { get; set; }

        public int Index { get; set; }

        public int Valid { get; set; }

        public int Duress { get; set; }

        public int Type { get; set; }

        public int MajorVer { get; set; }

        public int MinorVer { get; set; }

        public int Format { get; set; }

        public string BioData { get; set; } = string.Empty;

        public ZkTecoPerson? Person { get; set; }
    }
}
