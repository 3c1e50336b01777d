/*
 * Declares face calls: clearing and creating face picture libraries, adding a person's face to
 * one, and reading a face record as bytes by employee number.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.models;
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

/// <summary>
/// faces
/// </summary>
internal interface IFaceApi
{
    Task<ApiResult> DeleteAllFacePictureLibs(CancellationToken token);
    
    Task<ApiResult<HikFacePictureLibrary>> CreateFacePictureLib(string name, FaceLibType type, CancellationToken token);

    /// <summary>
    /// Needs a library object, such as the one CreateFacePictureLib returns.
    /// </summary>
    Task<ApiResult> Create(Identifier<Picture> face, HikFacePictureLibrary library, Person person, CancellationToken token);

    ApiResult<byte[]> SearchFaceRecord(string employeeNo, CancellationToken token);
}
