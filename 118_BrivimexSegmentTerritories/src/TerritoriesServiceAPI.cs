/*
 * Declares the territories service API through attributes and string constants: the endpoint at
 * "/sys/territories", its commands with their argument and return types, and its events with their
 * payloads and categories. The constant values serve as wire names, and the payload classes reuse
 * them in their Name attributes, so changing a constant renames both the operation and its message
 * types.
 */
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Segment.Territories.Resources;

namespace Brivimex.Segment.Territories
{
	[ApiEndpoint(TerritoriesServiceAPI.Name,
		endpointSignature: TerritoriesServiceAPI.SignatureBase)]
	[TerritoriesServiceAPI.Title]
	[TerritoriesServiceAPI.Description]
	public abstract class TerritoriesServiceAPI
	{
		/// <summary>
		/// Built from SignatureBase through an implicit conversion from string to
		/// EndpointSignature.
		/// </summary>
		public static readonly EndpointSignature Signature = TerritoriesServiceAPI.SignatureBase;

		public class TitleAttribute : TitleLocalizedAttribute
		{ public TitleAttribute() : base(typeof(TerritoriesServiceAPITitle)) { } }

		public class DescriptionAttribute : DescriptionLocalizedAttribute
		{ public DescriptionAttribute() : base(typeof(TerritoriesServiceAPIDescription)) { } }

		/// <summary>
		/// Renaming this also changes SignatureBase, which is "/sys/" followed by this value.
		/// </summary>
		public const string Name = "territories";
		public const string SignatureBase = "/sys/" + Name;

		[ApiCommands]
		public abstract class Commands
		{
			[ApiArgument(typeof(RouteBuildCommandArguments))]
			[ApiReturn(typeof(RouteBuildCommandResponse))]
			[Title]
			[Description]
			public const string RouteBuild = "territories_route_build";

			[ApiArgument(typeof(AntipassbackSubjectsResetArguments))]
			[ApiReturn(typeof(AntipassbackSubjectsResetResponse))]
			[Title]
			[Description]
			public const string AntipassbackSubjectsReset = "antipassback_subjects_reset";

			[ApiArgument(typeof(AntipassbackTerritoriesResetArguments))]
			[ApiReturn(typeof(AntipassbackTerritoriesResetResponse))]
			[Title]
			[Description]
			public const string AntipassbackTerritoriesReset = "antipassback_territories_reset";

			/// <summary>
			/// Unlike the other commands, declares no argument type, only a response wrapping one
			/// visualization file entry.
			/// </summary>
			[ApiReturn(typeof(TerritoriesTopologyVisializationResponse))]
			[Title]
			[Description]
			public const string Visualize = "$visualize";
		}

		[ApiEvents]
		public abstract class Events
		{
			/// <summary>
			/// Each event here is tagged with three categories and marked as verbalized.
			/// </summary>
			[ApiReturn(typeof(AntipassbackSubjectsResetEvent))]
			[Title]
			[Description]
			[EventCategory(EventCategoryType.Administration)]
			[EventCategory(EventCategoryType.Service)]
			[EventCategory(EventCategoryType.Information)]
			[Event.Verbalized.EventIsVerbalized]
			public const string AntipassbackSubjectsResetEvent = "antipassback_by_subjects_reset";

			[ApiReturn(typeof(AntipassbackTerritoriesResetEvent))]
			[Title]
			[Description]
			[EventCategory(EventCategoryType.Administration)]
			[EventCategory(EventCategoryType.Service)]
			[EventCategory(EventCategoryType.Information)]
			[Event.Verbalized.EventIsVerbalized]
			public const string AntipassbackTerritoriesResetEvent = "antipassback_territories_reset";
		}
	}
}
