/*
 * Builds units and device descriptions for one driver from a JSON description of the device.
 * CreateUnit maps settings into a Msg and passes it to the subclass's GetUnit, and for the service
 * owner's own type it first turns the message into an INIT message. The Get methods all go through
 * getDevice, which reads and deserializes the description again on every call, with no caching,
 * and then navigate from its Root node.
 */
using AutoMapper;
using dralaria.boilerplate.common.@extension;
using dralaria.boilerplate.common.localization;
using dralaria.primitives;
using dralaria.primitives.dto.meta;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using DRAREREX.Misc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using SharpHandlers;
using SharpUtils;
using System.Text.Json;

namespace dralaria.driver.adapter.abstractions
{
    /// <summary>
    /// Subclasses supply the owner type, brand, model, assembly name and the GetUnit dispatch.
    /// </summary>
    public abstract class Factory<T> : IUnitFactory
    {
        protected readonly ILogger Logger;
        protected readonly IStringLocalizer Localizer;
        private readonly IMapper _mapper;
        private readonly JsonSerializerOptions _options;

        /// <summary>
        /// A new Guid is made per factory instance, so each instance reports a different
        /// ServiceUid.
        /// </summary>
        public Guid ServiceUid { get; } = Guid.NewGuid();
        public abstract string ServiceOwner { get; }

        public string Version => "1.0.0";

        public abstract string Brand { get; }
        public abstract string Model { get;  }

        public abstract string AsmName { get;  }

        public Factory(ILogger logger, IMapper mapper, IStringLocalizer stringLocalizer)
        {
            this.Logger = logger;
            this._mapper = mapper;
            this.Localizer = stringLocalizer;
            // The options are built once and reused by every getDevice call, and they carry a
            // converter made from the localizer.
            this._options = new JsonSerializerOptions();
            _options.Converters.Add(new JsonStringLocalizer(this.Localizer));
        }
        protected abstract TreeBase GetUnit(string sourceType, Msg message);

        /// <summary>
        /// Only when internalType equals ServiceOwner does the message get its source fields,
        /// OBJ_ID and OBJ_TYPE set here; for other types, the SourceType from the mapped settings
        /// is passed on.
        /// </summary>
        public IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            Logger.LogDebug("Create unit: Uid: {uid} Type: {internalType} Owner: {ServiceOwner} GUID: {ServiceUid}", uid, internalType, name, ServiceUid);
            var source = _mapper.Map<Msg>(settings);
            // Set before the owner check so that every unit's message carries its uid and type.
            source.SourceObject = (uid, internalType);
            if (internalType == ServiceOwner)
            {
                source.SourceType = ServiceOwner;
                // Takes the text after the last dot, e.g. uid "a.b.7" gives "7"; a uid with no dot
                // is used whole.
                source.SourceId = uid.Split('.').Last();
                source.SetParam(Params.OBJ_ID, source.SourceId);
                source.SetParam(Params.OBJ_TYPE, source.SourceType);
                source.Action = Notifications.INIT;
                source.SourceObject = (uid, ServiceOwner);
            }
            // The subclass chooses the unit from SourceType.
            return GetUnit(source.SourceType, source);
        }

        #region Get methods

        public async ValueTask<MetaDevice> GetNode(CancellationToken token)
        {
            Logger.LogDebug("Load device description {Brand} {Model}", Brand, Model);
            return await getDevice(token);
            
        }

        public async ValueTask<Unit> GetHead(CancellationToken token)
        {
            Logger.LogDebug("Load head description {Brand} {Model}", Brand, Model);

            return await getRootNode(token);
        }

        public async ValueTask<Unit> GetNode(string internalType, CancellationToken token)
        {
            Logger.LogDebug("Load node description {Brand} {Model} {internalType}", Brand, Model, internalType);
            var head = await getRootNode(token);
            // A missing type throws a plain Exception, while GetNodeFactories returns an empty
            // array for the same case.
            return head.GetNode(internalType) ?? throw new System.Exception("Something is going wrong");
        }

        public async ValueTask<string> GetParentType(string internalType, CancellationToken token = default)
        {
            Logger.LogDebug("Load parent type {Brand} {Model} {internalType}", Brand, Model, internalType);
            var head = await getRootNode(token);
            // Finds the node whose Units contain internalType, and that node's InternalType is the
            // result.
            var parent = head.GetNode(x => x.Units.Any(u => u.InternalType == internalType));
            if (parent == null)
            {
                throw new CoreException("Parent not found", CoreError.ServiceTypeFailure);
            }
            return parent.InternalType;
        }

        public async ValueTask<Unit[]> GetNodeFactories(string internalType, CancellationToken token = default)
        {
            Logger.LogDebug("Get factories {Brand} {Model} {internalType}", Brand, Model, internalType);
            var head = await getRootNode(token);
            // A missing node or null Units gives an empty array rather than an exception.
            return head.GetNode(internalType)?.Units ?? Array.Empty<Unit>();
        }

        public async ValueTask<MetaDevice> GetTree(CancellationToken token)
        {
            Logger.LogDebug("Load node description {Brand} {Model}", Brand, Model);
            return await getDevice(token);
        }


        #endregion

        #region Private methods

        private async Task<MetaDevice> getDevice(CancellationToken token)
        {
            string exeDir = AppContext.BaseDirectory;
            var assemblyFolderPath = Path.Combine(exeDir, "iv");
            var axcnfgInJson = await assemblyFolderPath.CombineAxcnfgAsync(AsmName, token);
            // A null deserialization result becomes a CoreException with ServiceTypeFailure.
            return JsonSerializer.Deserialize<MetaDevice>(axcnfgInJson, _options) ?? throw new CoreException("Device isn't created", CoreError.ServiceTypeFailure);
        }

        private async ValueTask<Unit> getRootNode(CancellationToken cancellationToken)
        {
            var device = await this.getDevice(cancellationToken);
            // A description without Root fails the same way as a failed device load.
            return device.Root ?? throw new CoreException("Root is not found", CoreError.ServiceTypeFailure);
        }

        #endregion
    }
}
