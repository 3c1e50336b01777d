using Brivimex.API;
using Brivimex.Event;
using Verbalized = Brivimex.Event.Verbalized;

namespace Brivimex.Service.Reports
{
    /// <summary>
    /// Endpoints for report interactions.
    /// </summary>
    [ApiEndpoint(ReportsAPI.Name, ReportsAPI.SignatureBase)]
    [ReportsAPI.TitleAttribute]
    [ReportsAPI.DescriptionAttribute]
    public abstract class ReportsAPI
    {
        /// <summary>
        /// Endpoint name.
        /// </summary>
        public const string Name = "reports";

        /// <summary>
        /// Signature base.
        /// </summary>
        public const string SignatureBase = "/system/report";

        /// <summary>
        /// Signature.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// Title (localized).
        /// </summary>
        public class TitleAttribute : System.TitleLocalizedAttribute
        {
            /// <summary>
            /// The endpoint and every command and event share this single title resource type, so a
            /// per-member title has to be picked from it by name.
            /// </summary>
            public TitleAttribute() : base(typeof(Resources.ReportsAPITitle)) { }
        }

        /// <summary>
        /// Description (localized).
        /// </summary>
        public class DescriptionAttribute : System.DescriptionLocalizedAttribute
        {
            /// <summary>
            /// The endpoint and every command and event share this single description resource
            /// type, so a per-member description has to be picked from it by name.
            /// </summary>
            public DescriptionAttribute() : base(typeof(Resources.ReportsAPIDescription)) { }
        }

        /// <summary>
        /// Commands.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Description.
            ///
            /// Add definitions for future report generation.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportDefinitionsAddArguments), false)]
            [ApiReturn(typeof(Reports.Commands.ReportDefinitionsAddResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportDefinitionsAdd = "report_definitions_add";

            /// <summary>
            /// Description.
            ///
            /// List all supported templates.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportTemplatesListArguments), true)]
            [ApiReturn(typeof(Reports.Commands.ReportTemplatesListResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportTemplatesList = "report_templates_list";

            /// <summary>
            /// Description.
            ///
            /// Get information about a template.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportTemplatesGetArguments), false)]
            [ApiReturn(typeof(Reports.Commands.ReportTemplatesGetResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportTemplatesGet = "report_templates_get";

            /// <summary>
            /// Description.
            ///
            /// Generates a report using the given parameters.
            ///
            /// A single report may be generate per a defintion with the same parameters. In such a case, an
            /// existing report will be returned.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportsGenerateArguments), false)]
            [ApiReturn(typeof(Reports.Commands.ReportsGenerateResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportsGenerate = "reports_generate";

            /// <summary>
            /// Description.
            ///
            /// Queries currently defined report definitions.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportDefinitionsListArguments), true)]
            [ApiReturn(typeof(Reports.Commands.ReportDefinitionsListResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportDefinitionsList = "report_definitions_list";

            /// <summary>
            /// Description.
            ///
            /// Queries a single definition.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportDefinitionsGetArguments), false)]
            [ApiReturn(typeof(Reports.Commands.ReportDefinitionsGetResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportDefinitionsGet = "report_definitions_get";

            /// <summary>
            /// Description.
            ///
            /// Modifies currently defined report definitions.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportDefinitionsModifyArguments), false)]
            [ApiReturn(typeof(Reports.Commands.ReportDefinitionsModifyResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportDefinitionsModify = "report_definitions_modify";

            /// <summary>
            /// Description.
            ///
            /// Removes currently defined report definitions.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportDefinitionsDeleteArguments), false)]
            [ApiReturn(typeof(Reports.Commands.ReportDefinitionsDeleteResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportDefinitionsDelete = "report_definitions_delete";

            /// <summary>
            /// Description.
            ///
            /// Generates reports for selection of report definitions
            /// together with contained parameters. Optionally specify one output parameter to overwrite
            /// from report definitions.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportGenerateByDefinitionsArguments), false)]
            [ApiReturn(typeof(Reports.Commands.ReportsGenerateResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportsGenerateByDefinitions = "reports_generate_by_definitions";

            /// <summary>
            /// Description.
            ///
            /// Queries currently generating and generated reports.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportsListArguments), true)]
            [ApiReturn(typeof(Reports.Commands.ReportsListResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportsList = "reports_list";

            /// <summary>
            /// Description.
            ///
            /// Queries a specific generating and generated reports with
            /// the specified report definition ID (eventually return a collection with only one report).
            ///
            /// It also supports return of multiple reports if there are multiple generated
            /// reports (of a report definitions with more output-parameter values).
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportsQueryArguments), false)]
            [ApiReturn(typeof(Reports.Commands.ReportsQueryResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportsQuery = "reports_query";

            /// <summary>
            /// Description.
            ///
            /// Delete currently cached reports.
            /// </summary>
            [ApiArgument(typeof(Reports.Commands.ReportsDeleteArguments), false)]
            [ApiReturn(typeof(Reports.Commands.ReportsDeleteResponse))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            public const string ReportsDelete = "reports_delete";
        }

        /// <summary>
        /// Events.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// Description.
            ///
            /// Describes a new report about to be generated.
            /// </summary>
            [ApiReturn(typeof(Reports.Events.ReportGenerateStartedEvent))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.System)]
            [Verbalized.EventIsVerbalized]
            public const string ReportGenerateStarted = "report_generate_started";

            /// <summary>
            /// Description.
            ///
            /// Describes a new report just been generated.
            /// </summary>
            [ApiReturn(typeof(Reports.Events.ReportGeneratedEvent))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.System)]
            [Verbalized.EventIsVerbalized]
            public const string ReportGenerated = "report_generated";

            /// <summary>
            /// Description.
            ///
            /// Describes one ore more reports have been deleted.
            /// </summary>
            [ApiReturn(typeof(Reports.Events.ReportsDeletedEvent))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.System)]
            [Verbalized.EventIsVerbalized]
            public const string ReportsDeleted = "reports_deleted";

            /// <summary>
            /// Description.
            ///
            /// Definitions have been added.
            /// </summary>
            [ApiReturn(typeof(Segment.Service.Storage.Events.ReportDefinitionsAddedEvent))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.System)]
            [Verbalized.EventIsVerbalized]
            public const string ReportDefinitionsAdded = "report_definitions_added";

            /// <summary>
            /// Description.
            ///
            /// Definitions have been modified.
            /// </summary>
            [ApiReturn(typeof(Segment.Service.Storage.Events.ReportDefinitionsModifiedEvent))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.System)]
            [Verbalized.EventIsVerbalized]
            public const string ReportDefinitionsModified = "report_definitions_modified";

            /// <summary>
            /// Description.
            ///
            /// Definitions have been deleted.
            /// </summary>
            [ApiReturn(typeof(Reports.Events.ReportsDefinitionsDeletedEvent))]
            [ReportsAPI.TitleAttribute]
            [ReportsAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.System)]
            [Verbalized.EventIsVerbalized]
            public const string ReportDefinitionsDeleted = "report_definitions_deleted";
        }
    }
}
