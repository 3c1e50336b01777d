/*
 * Applies person-related updates from a dynamic update request to a person read through the data
 * provider, then hands on to the next handler. For a person kind it loads the person by the
 * context's entity uid. It drains created updates of each related kind, plus deleted person
 * levels, out of the request and merges them into copies of the level and identifier lists.
 * Modified updates are dropped unapplied. The rebuilt person becomes the context's old and new
 * entity, and the updates consumed here are gone from the request for later handlers.
 */
using Ixraren.Am.Dynamic;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.lib.am.client.module.access_manager.extensions;
using dralaria.primitives.service.interfaces;
using Grpc.Core;
using static Ixraren.Am.Dynamic.ListUpdatesResponse.Types;
using PersonLevelDescriptor = Ixraren.Am.Dynamic.PersonLevelDescriptor;
using IdentifierLevelDescriptor = Ixraren.Am.Dynamic.IdentifierLevelDescriptor;
using BiometricLevelDescriptor = Ixraren.Am.Dynamic.BiometricLevelDescriptor;
using PropertyValueDescriptor = Ixraren.Am.PropertyValueDescriptor;
using IdentifierDescriptor = Ixraren.Am.IdentifierDescriptor;
using BiometricDescriptor = Ixraren.Am.BiometricDescriptor;
using PinCodeDescriptor = Ixraren.Am.PinCodeDescriptor;
using PhotoDescriptor = Ixraren.Am.PhotoDescriptor;

namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;

internal class PersonHandler(
    DynamicUpdateContext context,
    IMapper mapper,
    IDataProvider<Person> personProvider,
    IDataProvider<Level> levelProvider,
    IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> next
) :
    IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>
{
    private DynamicUpdateContext _context = context;


    private IMapper _mapper = mapper;
    private IDataProvider<Person> _personProvider  = personProvider;


    private IDataProvider<Level> _levelProvider = levelProvider;


    private IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> _next = next;

    /// <summary>
    /// Each slot pairs one update kind with getters for its old and new descriptor. The slots hold
    /// no request state, so one static instance serves all calls.
    /// </summary>
    private static readonly UpdateSlot<PersonLevelDescriptor> PersonLevelSlot = new(
        Update.ModelOneofCase.PersonLevel,
        x => x.PersonLevel?.OldOne,
        x => x.PersonLevel?.NewOne
    );

    private static readonly UpdateSlot<PropertyValueDescriptor> PersonPropertySlot = new(
        Update.ModelOneofCase.PersonProperty,
        x => x.PersonProperty?.OldOne,
        x => x.PersonProperty?.NewOne
    );

    private static readonly UpdateSlot<IdentifierDescriptor> IdentifierSlot = new(
        Update.ModelOneofCase.Identifier,
        x => x.Identifier?.OldOne,
        x => x.Identifier?.NewOne
    );

    private static readonly UpdateSlot<IdentifierLevelDescriptor> IdentifierLevelSlot = new(
        Update.ModelOneofCase.IdentifierLevel,
        x => x.IdentifierLevel?.OldOne,
        x => x.IdentifierLevel?.NewOne
    );

    private static readonly UpdateSlot<BiometricDescriptor> BiometricSlot = new(
        Update.ModelOneofCase.Biometric,
        x => x.Biometric?.OldOne,
        x => x.Biometric?.NewOne
    );

    private static readonly UpdateSlot<BiometricLevelDescriptor> BiometricLevelSlot = new(
        Update.ModelOneofCase.BiometricLevel,
        x => x.BiometricLevel?.OldOne,
        x => x.BiometricLevel?.NewOne
    );

    private static readonly UpdateSlot<PinCodeDescriptor> PinCodeSlot = new(
        Update.ModelOneofCase.PinCode,
        x => x.PinCode?.OldOne,
        x => x.PinCode?.NewOne
    );

    private static readonly UpdateSlot<PhotoDescriptor> PhotoSlot = new(
        Update.ModelOneofCase.Photo,
        x => x.Photo?.OldOne,
        x => x.Photo?.NewOne
    );

    public async ValueTask<DynamicUpdateResponse> Handle(DynamicUpdateRequest request, CancellationToken token)
    {
        // Only person kinds are applied here; the others go on to the next handler.
        if (_context.CurrentUpdate.ModelCase is not (Update.ModelOneofCase.Person or Update.ModelOneofCase.PersonLevel
            or Update.ModelOneofCase.PersonProperty or Update.ModelOneofCase.Identifier
            or Update.ModelOneofCase.Biometric or Update.ModelOneofCase.PinCode or Update.ModelOneofCase.Photo))
            return await _next.Handle(request, token);

        // EntityUid must already be set on the shared context when this runs. A person the
        // provider cannot find ends the request with a NotFound RPC status carrying that uid.
        var person = await _personProvider.Get(_context.EntityUid, token);
        if (person is null)
        {
            throw new RpcException(new Status(StatusCode.NotFound, _context.EntityUid));
        }
        // Copied into lists so items can be removed and added without touching the fetched person,
        // whose record is rebuilt below.
        var levels = person.AccessData.Levels.ToList();
        var identifiers = person.AccessData.Identifiers.ToList();

        // Created levels are matched to stored levels by uid. A uid with no stored level adds
        // nothing, and no error is raised. The person read from the access manager may already
        // hold what the batch created, so each created item replaces the one of the same uid.
        var createdLevelIds = request.DrainCreated(PersonLevelSlot).Select(x => x.AccessLevelId).ToList();
        if (createdLevelIds.Any())
        {
            var createdLevels = await _levelProvider.GetAll(createdLevelIds, token);
            // Example: stored levels A and B, created B and C, and the provider returns B only. B
            // is removed and re-added and C adds nothing, leaving A and B.
            levels.RemoveAll(x => createdLevelIds.Contains(x.Uid));
            levels.AddRange(createdLevels);
        }

        // Level updates with both an old and a new descriptor are removed from the request without
        // being applied, so no later handler sees them.
        request.DropModified(PersonLevelSlot);
        var deletedLevelIds =
            request.DrainDeleted(PersonLevelSlot).Select(x => x.AccessLevelId).ToList();
        if (deletedLevelIds.Any())
        {
            // A deleted uid that is not in the list removes nothing.
            levels.RemoveAll(x => deletedLevelIds.Contains(x.Uid));
        }
        
        var createdIdentifiers = request.DrainCreated(IdentifierSlot);
        if (createdIdentifiers.Any())
        {
            // Matched by descriptor Id against stored Uid and then replaced with the mapped
            // descriptors, so a repeated create does not duplicate an identifier.
            identifiers.RemoveAll(x => createdIdentifiers.Any(c => c.Id == x.Uid));
            identifiers.AddRange(_mapper.Map<IIdentifier[]>(createdIdentifiers));
        }
        
        request.DropModified(IdentifierSlot);
        // Identifier-level and biometric-level updates are only dropped when modified. Created or
        // deleted ones are not drained by this handler and stay in the request.
        request.DropModified(IdentifierLevelSlot);
        // Biometrics, PIN codes and photos are all added to the same identifiers list.
        var createdBiometrics = request.DrainCreated(BiometricSlot);
        if (createdBiometrics.Any())
        {
            identifiers.RemoveAll(x => createdBiometrics.Any(c => c.Id == x.Uid));
            identifiers.AddRange(_mapper.Map<IIdentifier[]>(createdBiometrics));
        }
        
        request.DropModified(BiometricSlot);
        request.DropModified(BiometricLevelSlot);
        var createdPinCodes = request.DrainCreated(PinCodeSlot);
        if (createdPinCodes.Any())
        {
            identifiers.RemoveAll(x => createdPinCodes.Any(c => c.Id == x.Uid));
            identifiers.AddRange(_mapper.Map<IIdentifier[]>(createdPinCodes));
        }
        
        request.DropModified(PinCodeSlot);
        // Photo identifiers are created from each descriptor, which carries the picture itself.
        var createdPhotos = request
            .DrainCreated(PhotoSlot).Select(x => x.CreateIdentifier()!).ToList();
            
        if (createdPhotos.Any())
        {
            // Matched by the built identifier's Uid rather than by a descriptor Id.
            identifiers.RemoveAll(x => createdPhotos.Any(c => c.Uid == x.Uid));
            identifiers.AddRange(createdPhotos);
        }

        request.DropModified(PhotoSlot);
        
        // The changed person goes to the consumer. A created person has no old state; any other
        // change passes the same person as old and new, as DepartmentHandler does.
        person = person with { AccessData = person.AccessData with { Levels = levels, Identifiers = identifiers } };
        // If EntityUpdate is null or holds no person update, the pattern fails and the person is
        // also given as old state.
        _context.OldOne = _context.EntityUpdate?.Person is { OldOne: null } ? null : person;
        _context.NewOne = person;

        // Called after the context is set, so inner handlers see this person together with
        // whatever updates remain in the request.
        return await _next.Handle(request, token);
    }
}
