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

/// <summary>
/// Applies one entity's person-related updates, then passes the remaining updates to the next
/// handler. Each handled update is removed from the request, so later handlers never see it.
/// </summary>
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
        // The person is looked up by the context's entity uid. If no person exists, the request
        // fails as not found before any update is drained.
        var person = await _personProvider.Get(_context.EntityUid, token);
        if (person is null)
        {
            throw TypedStatusException.NotFound(_context.EntityUid);
        }

        // Created levels are matched to stored levels by uid. A uid with no stored level adds
        // nothing, and no error is raised.
        var createdLevelIds = request.DrainCreated(PersonLevelSlot).Select(x => x.AccessLevelId).ToList();
        if (createdLevelIds.Any())
        {
            var createdLevels = await _levelProvider.List(x => createdLevelIds.Contains(x.Uid), token);
            person.Levels.AddRange(createdLevels);
        }

        // Modified level updates, where both old and new are present, are removed from the request
        // without being applied.
        request.DropModified(PersonLevelSlot);
        // Deletes run after creates. If one request creates and deletes the same level id, that
        // level ends up removed.
        var deletedLevelIds =
            request.DrainDeleted(PersonLevelSlot).Select(x => x.AccessLevelId).ToList();
        if (deletedLevelIds.Any())
        {
            person.Levels.RemoveAll(x => deletedLevelIds.Contains(x.Uid));
        }
        
        // Created identifiers are built from data carried in the request itself, not loaded from a
        // provider. Deleted identifiers are not drained here.
        var createdIdentifierIds = request
            .DrainCreated(IdentifierSlot).Select(x => x.Id).ToList();
        if (createdIdentifierIds.Any())
        {
            var createdIdentifiers = request.ExtractIdentifiers(x => createdIdentifierIds.Contains(x.Uid));
            person.Identifiers.AddRange(createdIdentifiers);
        }
        
        request.DropModified(IdentifierSlot);
        request.DropModified(IdentifierLevelSlot);
        // Biometrics, PIN codes and photos are all added to the same person.Identifiers list.
        var createdBiometricIds = request
            .DrainCreated(BiometricSlot).Select(x => x.Id).ToList();
        if (createdBiometricIds.Any())
        {
            var createdBiometrics = request.ExtractBiometrics(x => createdBiometricIds.Contains(x.Uid));
            person.Identifiers.AddRange(createdBiometrics);
        }
        
        request.DropModified(BiometricSlot);
        request.DropModified(BiometricLevelSlot);
        var createdPinCodeIds = request.DrainCreated(PinCodeSlot).Select(x => x.Id)
            .ToList();
        if (createdPinCodeIds.Any())
        {
            var createdPinCodes = request.ExtractPinCodes(x => createdPinCodeIds.Contains(x.Uid));
            person.Identifiers.AddRange(createdPinCodes);
        }
        
        request.DropModified(PinCodeSlot);
        // Photo ids come from the identifier created from each descriptor, not from a field on the
        // descriptor. Extracted photos are then matched against those uids.
        var createdPhotoIds = request
            .DrainCreated(PhotoSlot).Select(x => x.CreateIdentifier()).Select(x => x.Uid).ToList();
            
        if (createdPhotoIds.Any())
        {
            var createdPhotos = request.ExtractPhotos(x => createdPhotoIds.Contains(x.Uid));
            person.Identifiers.AddRange(createdPhotos);
        }

        request.DropModified(PhotoSlot);
        
        // The put task is discarded rather than awaited, so the next handler runs without waiting
        // for the write to finish.
        _ = _personProvider.Put(person, token);

        return await _next.Handle(request, token);
    }
}
