/*
 * Declares the informer service contract: the endpoint name and base path, a localized title and
 * description, five command names and one event name, each tied by attributes to its argument and
 * return payload types. The string constants serve as command identifiers and equal the Name
 * attribute values on those payload classes.
 */
using Brivimex.API;
using Brivimex.Service.Informer.Commands;
using Brivimex.Service.Informer.Events;
using Brivimex.Service.Informer.Resources;
using Brivimex.Service.Informer;

namespace Brivimex.Service.Informer
{
	[ApiEndpoint(InformerAPI.Name, InformerAPI.SignatureBase)]
	[InformerAPI.Title]
	[InformerAPI.Description]
	public abstract class InformerAPI
	{
		public const string Name = "informer";
		public const string SignatureBase = "/info/catalog";

		protected InformerAPI() { }
		/// <summary>
		/// Assigned straight from the base path string, so it depends on an implicit conversion
		/// from string to EndpointSignature.
		/// </summary>
		public static readonly EndpointSignature Signature = SignatureBase;

		/// <summary>
		/// These nested attributes point the localized title and description at the
		/// InformerAPITitle and InformerAPIDescription resource types.
		/// </summary>
		public class TitleAttribute : TitleLocalizedAttribute { public TitleAttribute() : base(typeof(InformerAPITitle)) { } }
		public class DescriptionAttribute : DescriptionLocalizedAttribute { public DescriptionAttribute() : base(typeof(InformerAPIDescription)) { } }


		[ApiCommands()]
		public abstract class Commands
		{
            /// <summary>
            /// entries_list declares only a return type, so the command takes no arguments.
            /// </summary>
            [ApiReturn(typeof(EntriesListResponse))]
            [Title, Description]
            public const string EntriesList = "entries_list";

            [ApiArgument(typeof(EntriesGetArguments)), ApiReturn(typeof(EntriesGetResponse))]
            [Title, Description]
            public const string EntriesGet = "entries_get";

			/// <summary>
			/// entries_set returns change records, not the stored entries.
			/// </summary>
			[ApiArgument(typeof(EntriesSetArguments)), ApiReturn(typeof(EntriesSetResponse))]
			[Title, Description]
            public const string EntriesSet = "entries_set";

            [ApiArgument(typeof(EntriesQueryArguments)), ApiReturn(typeof(EntriesQueryResponse))]
            [Title, Description]
            public const string EntriesQuery = "entries_query";

			[ApiArgument(typeof(EntriesDeleteArguments)), ApiReturn(typeof(EntriesDeleteResponse))]
			[Title, Description]
            public const string EntriesDelete = "entries_delete";
		}


		[ApiEvents()]
		public abstract class Events
		{
            [ApiReturn(typeof(EntriesModifiedEvent))]
            [Title, Description]
			public const string EntriesModified = "entries_modified";
		}
	}
}
