/*
 * Defines the territory merge command. The request gives a main territory id plus the ids list
 * from the base type. The reply returns a message and a list of merge conflicts.
 */
using JetBrains.Annotations;
using NodaTime;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoriesMerge)]
    public class TerritoriesMergeArguments : EntityIDs<string>
    {
        /// <summary>
        /// Marked Required, so validation that honors data annotations rejects a request without
        /// main_id.
        /// </summary>
        [JsonProperty(PropertyName = "main_id")]
        [Required]
        public string MainId { get; set; }

        public TerritoriesMergeArguments() { }
    }

    [Name(TerritoryManagerAPI.Commands.TerritoriesMerge)]
    public class TerritoriesMergeResponse
    {
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "merge_conflicts")]
        public List<MergeConflict> MergeConflicts { get; set; }

        public TerritoriesMergeResponse()
        {
            // Starting with an empty list means a reply with no conflicts serializes as an empty
            // array rather than null.
            MergeConflicts = new List<MergeConflict>();
        }
    }
}
