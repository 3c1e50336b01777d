/*
 * Manages face picture libraries and face records on an access-control device through ISAPI
 * requests made with the base class helpers. Most device calls are checked twice: first whether
 * the request itself succeeded, then whether the device's status code reports success. Either
 * failure logs and returns a failure result. Creating or deleting libraries updates the local
 * repository only after the device confirms, keyed by the connection's device serial. Face
 * creation needs a stored person link plus a library whose Id and type come from
 * CreateFacePictureLib, while searching walks the device's library list one library at a time.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.driver.hikvision.acs.module.services;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.lib.draw.service;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.acs.module.api;

internal class FaceApi : BaseApi, IFaceApi
{
    /// <summary>
    /// Local store that supplies person links for face creation and is updated after library
    /// creation or deletion succeeds on the device.
    /// </summary>
    private readonly IHikvisionRepository _repository;
    private readonly IImageConverter<HikvisionACSDriver> _imageConverter;

    public FaceApi(IConnectionContext context, IHikvisionRepository repository, IImageConverter<HikvisionACSDriver> imageConverter,
        IStringLocalizer localizer, ILogger logger) : base(context, localizer, logger)
    {
        _repository = repository;
        _imageConverter = imageConverter;
    }

    /// <summary>
    /// Removes every face library on the device, then this serial's library records in the
    /// repository. A device failure returns early, so the repository is left unchanged.
    /// </summary>
    public async Task<ApiResult> DeleteAllFacePictureLibs(CancellationToken token)
    {
        var result = ISAPIGet<ResponseStatus>("DELETE /ISAPI/Intelligent/FDLib?format=json", token);
        if (!result.IsSuccess)
        {
            // The SDK error is read right after the failed request so that the log reflects that
            // request.
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to delete all face picture libs. SDK error: {error}. Serial: {serial}",
                nameof(FaceApi), error, _context.DeviceSerial);
            
            return ApiResult.Failure();
        }
        
        if (!result.Data.StatusCode.IsSuccess())
        {
           _logger.LogError(DriverConsts.LogId, "[{0}] Delete face picture libs response is not successful. Serial: {serial}. Response: {response}",
                nameof(FaceApi), _context.DeviceSerial, result.Data);
            return ApiResult.Failure();
        }
        
        await _repository.DeleteFacePictureLibs(_context.DeviceSerial, token);
        return ApiResult.Success();
    }

    /// <summary>
    /// Asks the device to create a library and returns the new library, which is built from the
    /// device-assigned FDID plus the requested type and is saved to the repository first.
    /// </summary>
    public async Task<ApiResult<HikFacePictureLibrary>> CreateFacePictureLib(string name, FaceLibType type, CancellationToken token)
    {
        var request = new FaceLibrary { Name = name, FaceLibType = type };
        var result = ISAPIPutOrPost<FaceLibrary, CreateFPLibResult>("POST /ISAPI/Intelligent/FDLib?format=json", request, token);
        if (!result.IsSuccess)
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to create face library. SDK error: {error}. Serial: {serial}",
                nameof(FaceApi), error, _context.DeviceSerial);
            return ApiResult<HikFacePictureLibrary>.Failure();
        }
        
        var createResult = result.Data;
        if (!createResult.StatusCode.IsSuccess())
        {
           _logger.LogError(DriverConsts.LogId, "[{0}] Face library create response is not successful. Serial: {serial}. Response {response}",
                nameof(FaceApi), _context.DeviceSerial, result);
            return ApiResult<HikFacePictureLibrary>.Failure();
        }

        // The FDID becomes the library Id. Create later sends this Id and Type back to the device
        // as FDID and FaceLibType.
        var hikFaceLib = new HikFacePictureLibrary
        {
            Id = createResult.FDID, 
            Type = type, 
            SerialNumber = _context.DeviceSerial
        };
        await _repository.AddFacePictureLib(hikFaceLib, token);
        return ApiResult.Success(hikFaceLib);
    }

    public async Task<ApiResult> Create(Identifier<Picture> face, HikFacePictureLibrary library, Person person, CancellationToken token)
    {
        // Finds this device's link whose InnerId equals the person's uid. Its OuterId becomes the
        // face's FPID, so without a link the request can't be built and the method fails before
        // the image is resized.
        var personLink = await _repository.GetLink<HikPersonLink>(c => c.PeopleLinks, 
            _context.DeviceSerial, p => p.InnerId == person.Uid, token);
        if (personLink is null)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to create face. Person link not found: {uid}",
                nameof(FaceApi), person.Uid);
            return ApiResult.Failure();
        }

        // The picture is resized before upload, and the resized bytes are what goes into the JPEG
        // part.
        var image = await _imageConverter.Resize(face.Id.Resource, token);
        var faceRecord = new FaceRecord
        {
            Name = person.Bio.ToString(),
            FDID = library.Id, 
            FPID = personLink.OuterId, 
            FaceLibType = library.Type, 
            BornTime = "2000-01-01"
        };

        // The request body has one JSON part with the record and one JPEG part with the image. The
        // part names are passed with their quotes included.
        var parts = new ISAPIMultipartContent();
        parts.AddJson(faceRecord, "\"FaceDataRecord\"");
        parts.AddJpeg(image, "\"FaceImage\"");
        var result = ISAPISendMultipartContent<AddFaceRecordResult>("POST /ISAPI/Intelligent/FDLib/FaceDataRecord?format=json", parts, token);
        if (!result.IsSuccess)
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to create face. SDK error: {error}. Serial: {serial}",
                nameof(FaceApi), error, _context.DeviceSerial);
            return ApiResult.Failure();
        }
        
        if (!result.Data.StatusCode.IsSuccess())
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Face creation response is not successful. Serial: {serial}. Response: {response}",
                nameof(FaceApi), _context.DeviceSerial, result);
            return ApiResult.Failure();
        }

        return ApiResult.Success();
    }

    /// <summary>
    /// Reads the device's library list and returns it as an array. SearchFaceRecord uses it to know
    /// which libraries to query.
    /// </summary>
    public ApiResult<FaceLibBaseInfo[]> GetFPLibList(CancellationToken token)
    {
        var result = ISAPIGet<FPLibListInfo>("GET /ISAPI/Intelligent/FDLib?format=json", token);
        if (!result.IsSuccess)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get face picture libraries. Serial: {serial}", nameof(FaceApi), _context.DeviceSerial);
            return ApiResult<FaceLibBaseInfo[]>.Failure();
        }
        
        var listResult = result.Data;
        if (!listResult.StatusCode.IsSuccess())
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Get face libs response is not successful. Serial: {serial}. Response: {response}",
                nameof(FaceApi), _context.DeviceSerial, result.Data);
            return ApiResult<FaceLibBaseInfo[]>.Failure();
        }

        return ApiResult.Success(listResult.FDLibs.ToArray());
    }

    public ApiResult<byte[]> SearchFaceRecord(string employeeNo, CancellationToken token)
    {
        // Driver doesn't know what lib type is the face from
        // so we need to loop trough all libs.

        var libListResult = GetFPLibList(token);
        if (!libListResult.IsSuccess)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to search face record. {1} result is not successful. Serial: {serial}",
                nameof(FaceApi), nameof(GetFPLibList), _context.DeviceSerial);
            return ApiResult<byte[]>.Failure();
        }
        
        // Libraries are searched in the order the device lists them, and the first library that
        // yields image bytes decides the result.
        foreach (var lib in libListResult.Data)
        {
            // Each query starts at position 0 and asks for one result, matching by FPID within a
            // single library.
            var request = new SearchFaceRecordCond
            {
                SearchResultPosition = 0, 
                MaxResults = 1, 
                FaceLibType = lib.FaceLibType, 
                FDID = lib.FDID,
                FPID = employeeNo
            };
            
            var result = ISAPIGetMultipartContent<SearchFaceRecordCond>("POST /ISAPI/Intelligent/FDLib/FDSearch?format=json", request, token);
            // A failed request for any library ends the whole search with a failure, and the
            // libraries after it are not tried.
            if (!result.IsSuccess)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to search for face record. Serial: {serial}",
                    nameof(FaceApi), _context.DeviceSerial);
                return ApiResult<byte[]>.Failure();
            }
            
            // JSON parts are skipped. An image part with no bytes also lets the loop continue,
            // first to the next part and then to the next library.
            foreach (var part in result.Data.ContentParts)
            {
                if (part is ISAPIJsonContent)
                {
                    continue;
                }

                if (part is ISAPIImageContent { } imagePart)
                {
                    var binary = imagePart.GetBinary();
                    if (binary.Length > 0)
                    {
                        return ApiResult.Success(binary);
                    }
                }
            }
        }

        // When no library returns image bytes, the result is a success whose data is null, so
        // callers must treat a null result as no face found.
        return ApiResult<byte[]>.Success(null!);
    }
}
