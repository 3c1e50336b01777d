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
            // EntityUid is expected to be set by the uid resolver earlier in the chain. An unknown
            // level skips the lookup and simply continues the chain.
            var level = await _levelProvider.Get(_context.EntityUid, token);
            if (level == null)
            {
                return await _next.Handle(request, token);
            }

            var accessPointSlot = AccessPointSlot.Find(request.Updates);
            // When the batch has no AccessPoint slot, the list is empty and the loop below matches
            // nothing.
            var createdAccessPointIds = (accessPointSlot?.Added ?? Enumerable.Empty<AccessPointDescriptor>()).Select(x => x.Id).ToList() ?? [];

            // Only access points of the stored level whose Uid is among the added ids are visited.
            foreach (var accessPoint in level.AccessPoints.Where(x => createdAccessPointIds.Contains(x.Uid)))
            {
            }

            return await _next.Handle(request, token);
        }
    }
}
