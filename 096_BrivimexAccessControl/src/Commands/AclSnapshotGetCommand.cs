/*
 * Defines "acl_snapshot_get". Its arguments add nothing to EntitySignatures, and its response
 * returns the snapshot's file name.
 */
using System;
using Newtonsoft.Json;
using Brivimex;

namespace Brivimex.AccessControl.Commands
{
    [Name("acl_snapshot_get")]
    public class AclSnapshotGetArguments : EntitySignatures
    {
        public AclSnapshotGetArguments()
        {
        }
    }

    [Name("acl_snapshot_get")]
    public class AclSnapshotGetResponse
    {
        /// <summary>
        /// JsonRequired makes deserialization fail when "file_name" is absent or null.
        /// </summary>
        [JsonProperty(PropertyName="file_name")]
        [JsonRequired]
        public String FileName
        {
            get;
            set;
        }
    }
}
