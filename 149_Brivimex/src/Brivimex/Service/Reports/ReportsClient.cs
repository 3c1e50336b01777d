/*
 * Implements the reports client over the MQTT bus. Each request goes through the inherited Command
 * call, and the delivery payload is unwrapped into a typed MqttResult. The constructor binds the
 * endpoint to ReportsAPI's signature on the chosen node under the name "reports" and creates both
 * event subscriptions, so they exist as soon as the object does. Methods that take bare values
 * wrap them in the matching Arguments type before sending; the others send the caller's arguments
 * object as it is.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Reports.Commands;
using Brivimex.Service.Reports.Dto;
using Brivimex.Service.Reports.Events;

namespace Brivimex.Service.Reports
{
	public class ReportsClient : RemoteEndpoint, IReportsClient
	{
		public ReportsClient(IServiceContext context, string node = null, ILogger<ReportsClient> logger = null) : base(context, ReportsAPI.Signature.WithNode(node), "reports", logger)
		{	
			// The subscriptions are created here because the properties are get-only and can only
			// be set during construction.
			ReportGenerateStarted = Events.CreateTypedSubscription<ReportGenerateStartedEvent>();
			ReportGenerated = Events.CreateTypedSubscription<ReportGeneratedEvent>();
		}
		
		/// <summary>
		/// FromType is called on every read of this property.
		/// </summary>
		public override IApiEndpointMetadata API => ApiMetadata.FromType<ReportsAPI>();
		
		public IDeliverySubscription<ReportGenerateStartedEvent> ReportGenerateStarted { get; }
		
		public IDeliverySubscription<ReportGeneratedEvent> ReportGenerated { get; }
		
		public Task<MqttResult<ReportTemplatesListResponse>> ReportTemplatesList(ReportTemplatesListArguments arguments, RequestParameters parameters = null) => Command(arguments, parameters).AsMqttResult<ReportTemplatesListResponse>(delivery => delivery.GetPayload<ReportTemplatesListResponse>());
		
		public Task<MqttResult<ReportTemplatesGetResponse>> ReportTemplatesGet(ReportTemplatesGetArguments arguments, RequestParameters parameters = null) => Command(arguments, parameters).AsMqttResult<ReportTemplatesGetResponse>(delivery => delivery.GetPayload<ReportTemplatesGetResponse>());
		
		public Task<MqttResult<ReportsGenerateResponse>> ReportsGenerate(ReportsGenerateArguments arguments, RequestParameters parameters = null) => Command(arguments, parameters).AsMqttResult<ReportsGenerateResponse>(delivery => delivery.GetPayload<ReportsGenerateResponse>());
		
		/// <summary>
		/// Builds the list arguments from the pagination value, which may be null since that is the
		/// default.
		/// </summary>
		public Task<MqttResult<ReportDefinitionsListResponse>> ReportDefinitionsList(Pagination pagination = null, RequestParameters parameters = null) => Command(new ReportDefinitionsListArguments(pagination), parameters).AsMqttResult<ReportDefinitionsListResponse>(delivery => delivery.GetPayload<ReportDefinitionsListResponse>());
		
		/// <summary>
		/// Returns only the Items list of the get response, passed through EmptyIfNull, instead of
		/// the response wrapper; the caller's HashSet becomes the arguments' id set.
		/// </summary>
		public Task<MqttResult<IList<ReportDefinitionDto>>> ReportDefinitionsGet(HashSet<string> ids, RequestParameters parameters = null) => Command(new ReportDefinitionsGetArguments(ids), parameters).AsMqttResult<IList<ReportDefinitionDto>>(delivery => delivery.GetPayload<ReportDefinitionsGetResponse>().Items.EmptyIfNull());
		
		public Task<MqttResult<IList<ReportDefinitionDto>>> ReportDefinitionsAdd(IEnumerable<ReportDefinitionAddDto> definitions, RequestParameters parameters = null) => Command(new ReportDefinitionsAddArguments(definitions), parameters).AsMqttResult<IList<ReportDefinitionDto>>(delivery => delivery.GetPayload<ReportDefinitionsAddResponse>().Items.EmptyIfNull());

		public Task<MqttResult<ReportDefinitionsModifyResponse>> ReportDefinitionsModify(IEnumerable<ReportDefinitionMutationDto> definitions, RequestParameters parameters = null) => Command(new ReportDefinitionsModifyArguments(definitions), parameters).AsMqttResult<ReportDefinitionsModifyResponse>(delivery => delivery.GetPayload<ReportDefinitionsModifyResponse>());

		public Task<MqttResult<IList<ReportDefinitionDto>>> ReportDefinitionsDelete(IEnumerable<string> ids, RequestParameters parameters = null) => Command(new ReportDefinitionsDeleteArguments(ids), parameters).AsMqttResult<IList<ReportDefinitionDto>>(delivery => delivery.GetPayload<ReportDefinitionsDeleteResponse>().Items?.EmptyIfNull());
		
		/// <summary>
		/// Sends ReportGenerateByDefinitionsArguments and reads the reply as a
		/// ReportsGenerateResponse, taking its Items as the list of generated reports.
		/// </summary>
		public Task<MqttResult<IList<ReportGeneratedDto>>> ReportsGenerateByDefinitions(IEnumerable<string> ids, RequestParameters parameters = null) => Command(new ReportGenerateByDefinitionsArguments(ids), parameters).AsMqttResult<IList<ReportGeneratedDto>>(delivery => delivery.GetPayload<ReportsGenerateResponse>().Items?.EmptyIfNull());
	}
}
