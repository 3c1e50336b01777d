/*
 * Wraps a generated gRPC category-management client and forwards list, create, update and delete
 * category requests with the caller's cancellation token. Each of the four methods first checks
 * the injected client. When the client is null, the method returns a new empty response of its own
 * type without calling the server.
 */
using Ixraren.Am;
using AutoMapper;

namespace dralaria.lib.am.client.module.access_manager;

public class PropertyCategoryClient
{
  #region fields

  private readonly CategoryManagement.CategoryManagementClient _client;
  private readonly IMapper _mapper;

  #endregion

  #region ctor

  public PropertyCategoryClient(CategoryManagement.CategoryManagementClient client, AutoMapper.IMapper mapper)
  {
    _client = client;
    _mapper = mapper;
  }

  #endregion

  #region methods

  public async Task<ListCategoryResponse> ListCategories(ListCategoryRequest request, CancellationToken token)
  {
    if (_client == null)
      return new ListCategoryResponse();

    return await _client.ListCategoriesAsync(request, cancellationToken: token);
  }

  public async Task<CreateCategoryResponse> CreateCategories(CreateCategoryRequest request, CancellationToken token)
  {
    if (_client == null)
      return new CreateCategoryResponse();

    // CreateCategories hands its request unchanged to the singular CreateCategoryAsync stub, so
    // each call sends one CreateCategoryRequest.
    return await _client.CreateCategoryAsync(request, cancellationToken: token);
  }

  public async Task<UpdateCategoryResponse> UpdateCategories(UpdateCategoryRequest request, CancellationToken token)
  {
    if (_client == null)
      return new UpdateCategoryResponse();

    return await _client.UpdateCategoriesAsync(request, cancellationToken: token);
  }

  public async Task<DeleteCategoryResponse> DeleteCategories(DeleteCategoryRequest request, CancellationToken token)
  {
    if (_client == null)
      return new DeleteCategoryResponse();

    return await _client.DeleteCategoriesAsync(request, cancellationToken: token);
  }

  #endregion
}
