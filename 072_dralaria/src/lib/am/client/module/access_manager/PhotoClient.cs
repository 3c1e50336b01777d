/*
 * Wraps a generated gRPC photos-management client with read-only calls for one photo, one person's
 * photo and a photo list, each sent with the caller's cancellation token. With a null client, each
 * method returns a new empty response and makes no call.
 */
using Ixraren.Am;

namespace dralaria.lib.am.client.module.access_manager;

public class PhotoClient
{
  #region fields

  private readonly PhotosManagement.PhotosManagementClient _client;

  #endregion

  #region ctor

  public PhotoClient(PhotosManagement.PhotosManagementClient client)
  {
    _client = client;
  }

  #endregion

  #region methods

  public async Task<GetPhotoResponse> GetPhoto(GetPhotoRequest request, CancellationToken token)
  {
    if (_client == null)
      return new GetPhotoResponse();

    return await _client.GetPhotoAsync(request, cancellationToken: token);
  }

  /// <summary>
  /// A person's photo is asked for with a PersonAttachmentRequest and comes back as a
  /// PhotoAttachmentResponse, not with the types GetPhoto uses.
  /// </summary>
  public async Task<PhotoAttachmentResponse> GetPersonPhoto(PersonAttachmentRequest request, CancellationToken token)
  {
    if (_client == null)
      return new PhotoAttachmentResponse();

    return await _client.GetPersonPhotoAsync(request, cancellationToken: token);
  }

  public async Task<ListPhotosResponse> ListPhotos(ListPhotosRequest request, CancellationToken token)
  {
    if (_client == null)
      return new ListPhotosResponse();

    return await _client.ListPhotosAsync(request, cancellationToken: token);
  }

  #endregion
}
