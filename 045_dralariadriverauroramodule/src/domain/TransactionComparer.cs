/*
 * Treats two transactions as equal when all eight compared fields match, and hashes those same
 * fields so that equal transactions share a hash code.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.aurora.module.domain
{
    public class TransactionComparer : IEqualityComparer<AuroraTransaction>
    {
        /// <summary>
        /// The comparer holds no state, so one shared instance can serve every caller.
        /// </summary>
        internal static readonly TransactionComparer Default = new();

        public bool Equals(AuroraTransaction x, AuroraTransaction y)
        {
            // The same reference, including both null, counts as equal; exactly one null counts as
            // unequal.
            return ReferenceEquals(x, y)
               || (x != null && y != null
                  && x.AccessControlUnit == y.AccessControlUnit
                  && x.CredentialNumber == y.CredentialNumber
                  && x.Date == y.Date
                  && x.Device == y.Device
                  && x.IsAlarm == y.IsAlarm
                  && x.Person == y.Person
                  && x.Site == y.Site
                  && x.Type == y.Type);
        }

        /// <summary>
        /// Combines exactly the fields Equals compares; the two lists must stay in step, or equal
        /// transactions could get different hash codes.
        /// </summary>
        public int GetHashCode(AuroraTransaction obj) =>
            HashCode.Combine(
               obj.AccessControlUnit,
               obj.CredentialNumber,
               obj.Date,
               obj.Device,
               obj.IsAlarm,
               obj.Person,
               obj.Site,
               obj.Type);
    }
}
