/*
 * Declares the client contract for a remote reports service. It offers two event subscriptions
 * about report generation and request methods for templates, report generation and report
 * definitions. Each method returns a task of MqttResult that wraps the typed reply. On every
 * method the optional RequestParameters defaults to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Reports.Commands;
using Brivimex.Service.Reports.Dto;
using Brivimex.Service.Reports.Events;

namespace Brivimex.Service.Reports
{
	public interface IReportsClient : IRemoteEndpoint
	{
		IDeliverySubscription<ReportGenerateStartedEvent> ReportGenerateStarted { get; }
		
		IDeliverySubscription<ReportGeneratedEvent> ReportGenerated { get; }
		
		Task<MqttResult<ReportTemplatesListResponse>> ReportTemplatesList(ReportTemplatesListArguments arguments, RequestParameters parameters = null);
		
		Task<MqttResult<ReportTemplatesGetResponse>> ReportTemplatesGet(ReportTemplatesGetArguments arguments, RequestParameters parameters = null);
		
		Task<MqttResult<ReportsGenerateResponse>> ReportsGenerate(ReportsGenerateArguments arguments, RequestParameters parameters = null);
		
		Task<MqttResult<ReportDefinitionsListResponse>> ReportDefinitionsList(Pagination pagination = null, RequestParameters parameters = null);
		
		/// <summary>
		/// Takes a HashSet, so duplicate ids collapse before the request is built, unlike the
		/// IEnumerable of ids used by delete and generate-by-definitions.
		/// </summary>
		Task<MqttResult<IList<ReportDefinitionDto>>> ReportDefinitionsGet(HashSet<string> ids, RequestParameters parameters = null);
		
		Task<MqttResult<IList<ReportDefinitionDto>>> ReportDefinitionsAdd(IEnumerable<ReportDefinitionAddDto> definitions, RequestParameters parameters = null);
		
		/// <summary>
		/// Unlike add, get and delete, this returns the whole modify response rather than a bare
		/// list of definitions.
		/// </summary>
		Task<MqttResult<ReportDefinitionsModifyResponse>> ReportDefinitionsModify(IEnumerable<ReportDefinitionMutationDto> definitions, RequestParameters parameters = null);
		
		Task<MqttResult<IList<ReportDefinitionDto>>> ReportDefinitionsDelete(IEnumerable<string> ids, RequestParameters parameters = null);
		
		Task<MqttResult<IList<ReportGeneratedDto>>> ReportsGenerateByDefinitions(IEnumerable<string> ids, RequestParameters parameters = null);
	}
}
