using dralaria.primitives.service.interfaces;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using Ixraren.Am;
using Ixraren.Am.Dynamic;

namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline
{
    /// <summary>
    /// Loads the access level named by EntityUid and finds which of its access points were newly
    /// added in this batch.
    /// </summary>
    internal class LevelHandler : IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>
    {
        private DynamicUpdateContext _context;
        private IMapper _mapper;
        private IDataProvider<Level> _levelProvider;
        private IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> _next;
        /// <summary>
        /// The slot reads the old and new sides of AccessPoint updates, which lets added entries be
        /// told apart from existing ones.
        /// </summary>
        private readonly static UpdateSlot<AccessPointDescriptor> AccessPointSlot = new UpdateSlot<AccessPointDescriptor>(
            ListUpdatesResponse.Types.Update.ModelOneofCase.AccessPoint,
            x => x.AccessPoint?.OldOne,
            x => x.AccessPoint?.NewOne);


        public LevelHandler(DynamicUpdateContext context, IMapper mapper,
            IDataProvider<Level> levelProvider, IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> next)
        {
            _context = context;
            _mapper = mapper;
            _levelProvider = levelProvider;
            _next = next;
        }

        public async ValueTask<DynamicUpdateResponse> Handle(DynamicUpdateRequest request, CancellationToken token)
        {
            // Only level kinds are applied here. EntityUid is expected to be set by the uid
            // resolver earlier in the chain. An unknown level simply continues the chain.
            if (_context.CurrentUpdate.ModelCase is not (ListUpdatesResponse.Types.Update.ModelOneofCase.AccessLevel
                or ListUpdatesResponse.Types.Update.ModelOneofCase.AccessPoint))
                return await _next.Handle(request, token);
            var level = await _levelProvider.Get(_context.EntityUid, token);
            if (level == null)
            {
                return await _next.Handle(request, token);
            }

            // Added access points are taken from the batch, so they go with the level. When the
            // batch has none, the list is empty and the loop below matches nothing.
            var createdAccessPointIds = request.DrainCreated(AccessPointSlot).Select(x => x.Id).ToList();

            // Only access points of the stored level whose Uid is among the added ids are visited.
            foreach (var accessPoint in level.AccessPoints.Where(x => createdAccessPointIds.Contains(x.Uid)))
            {
            }

            // The stored level goes to the consumer; a created one has no old state.
            _context.OldOne = _context.EntityUpdate?.AccessLevel is { OldOne: null } ? null : level;
            _context.NewOne = level;
            return await _next.Handle(request, token);
        }
    }
}
