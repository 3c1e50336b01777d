/*
 * Exception that carries the kind of database problem and, for duplicates, the ids of the clashing
 * rows; Employee.UpdateUser throws it for missing, duplicate or unreadable records.
 */
using System;
using System.Collections.Generic;

namespace RunModule.DeviceProtocol
{
    class EmpException : Exception
    {
        internal IEnumerable<int> DuplicatesIDS { get; private set; }

        internal DBError ProblemType { get; private set; }

        public EmpException(DBError typeProblem, IEnumerable<int> duplicatesID, string message) : base(message)
        {
            ProblemType = typeProblem;
            DuplicatesIDS = duplicatesID;
        }

        public EmpException(DBError typeProblem, string message) : base(message)
        {
            ProblemType = typeProblem;
            // An empty array keeps DuplicatesIDS non-null when no ids apply.
            DuplicatesIDS = new int[0];
        }
    }
}
