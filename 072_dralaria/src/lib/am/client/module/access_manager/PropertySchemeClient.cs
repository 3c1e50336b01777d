/*
 * Sends the property schemes configured for people and departments to the server and lists the
 * server's schemes back. The constructor loads the settings once with a localizing JSON converter.
 * Each update maps the stored settings to a PropertyDescriptor array with the injected mapper and
 * sends the whole array in one request. A private helper reads a scheme list page by page, and
 * another matches local schemes to server ones by Id and creates categories for the unmatched
 * ones.
 */
using Ixraren.Am;
using dralaria.boilerplate.common.localization;
using dralaria.lib.am.client.module.common;
using AutoMapper;
using Microsoft.Extensions.Localization;
using System.Text.Json;

namespace dralaria.lib.am.client.module.access_manager;

public class PropertySchemeClient
{
  #region fields

  private readonly CategoryManagement.CategoryManagementClient _propertyCategoryClient;
  private readonly PropertiesSchemeManagement.PropertiesSchemeManagementClient _propertySchemeClient;
  private readonly IMapper _mapper;
  /// <summary>
  /// Holds the settings loaded once in the constructor; both update methods map their
  /// PersonProperties or DepartmentProperties lists from it.
  /// </summary>
  private ExtendedData _extendedData;

  #endregion

  #region ctor

  public PropertySchemeClient(CategoryManagement.CategoryManagementClient propertyCategoryClient, PropertiesSchemeManagement.PropertiesSchemeManagementClient propertySchemeClient, IStringLocalizerFactory localizerFactory, AutoMapper.IMapper mapper)
  {
    _propertyCategoryClient = propertyCategoryClient;
    _propertySchemeClient = propertySchemeClient;
    _mapper = mapper;
    // Localized strings come from the "dralaria.person" resource in this assembly; the JSON
    // converter below uses them while the settings are read.
    var localizer = localizerFactory.Create("dralaria.person", typeof(PropertySchemeClient).Assembly.GetName().Name!);
    var jsonOptions = new JsonSerializerOptions();

    jsonOptions.Converters.Add(new JsonStringLocalizer(localizer));

    _extendedData = DataConfiguration.GetSettings(jsonOptions);
  }

  #endregion

  #region methods

  public async Task<UpdatePropertySchemeResponse> UpdatePersonPropertySchemes(CancellationToken token)
  {
    if (_propertySchemeClient == null)
      return new UpdatePropertySchemeResponse();

    // Pages through the server's person schemes before mapping, so cancelling the token during
    // paging throws before any update is sent.
    await listProperties(EntryType.Person, token);

    var propertySchemes = _mapper.Map<PropertyDescriptor[]>(_extendedData.PersonProperties.Properties);
    
    var request = new UpdatePropertySchemeRequest();

    request.Properties.AddRange(propertySchemes);

    return await _propertySchemeClient.UpdatePersonPropertySchemesAsync(request, cancellationToken: token);
  }

  public async Task<UpdatePropertySchemeResponse> UpdateDepartmentPropertySchemes(CancellationToken token)
  {
    if (_propertySchemeClient == null)
      return new UpdatePropertySchemeResponse();

    var propertySchemes = _mapper.Map<PropertyDescriptor[]>(_extendedData.DepartmentProperties.Properties);

    // With no department properties configured, the server is not called and an empty response is
    // returned; the person update has no such check and sends even an empty list.
    if (!propertySchemes.Any())
      return new UpdatePropertySchemeResponse();

    var request = new UpdatePropertySchemeRequest();

    request.Properties.AddRange(propertySchemes);

    return await _propertySchemeClient.UpdateDepartmentPropertySchemesAsync(request, cancellationToken: token);
  }

  public async Task<ListPropertySchemeResponse> ListPersonPropertySchemes(ListPropertySchemeRequest request, CancellationToken token)
  {
    if (_propertySchemeClient == null)
      return new ListPropertySchemeResponse();

    return await _propertySchemeClient.ListPersonPropertySchemesAsync(request, cancellationToken: token);
  }

  public async Task<ListPropertySchemeResponse> ListDepartmentPropertySchemes(ListPropertySchemeRequest request, CancellationToken token)
  {
    if (_propertySchemeClient == null)
      return new ListPropertySchemeResponse();

    return await _propertySchemeClient.ListDepartmentPropertySchemesAsync(request, cancellationToken: token);
  }

  /// <summary>
  /// Reads all schemes of one entry type in pages of 50 starting at offset 0, appending each page's
  /// Properties in server order; with a null scheme client it returns an empty list at once.
  /// </summary>
  private async Task<List<PropertyDescriptor>> listProperties(EntryType entryType, CancellationToken token)
  {
    if (_propertySchemeClient == null)
      return new List<PropertyDescriptor>();

    var properties = new List<PropertyDescriptor>(16);
    var pageSize = 50;
    var offset = 0;

    ListPropertySchemeResponse propertyResponse;

    do
    {
      // Checked once per page, so cancellation between pages stops the loop with an
      // OperationCanceledException.
      token.ThrowIfCancellationRequested();

      var request = new ListPropertySchemeRequest
      {
        Token = new PageToken { PageSize = pageSize, PageOffset = offset },
      };

      switch (entryType)
      {
        case EntryType.Department:
          propertyResponse = await _propertySchemeClient.ListDepartmentPropertySchemesAsync(request, cancellationToken: token);
          break;
        case EntryType.Person:
          propertyResponse = await _propertySchemeClient.ListPersonPropertySchemesAsync(request, cancellationToken: token);
          break;
        default:
          propertyResponse = new ListPropertySchemeResponse();
          break;
      }

      properties.AddRange(propertyResponse.Properties);

      // Token.Size is treated as the total count, and each pass advances the offset by one full
      // page. Example: total 120 and page 50 moves the offset 0, 50, 100 and stops at 150. Total
      // 30 stops after the first page at offset 50.
      offset += pageSize;
    } while (offset < propertyResponse.Token.Size);

    return properties;
  }

  /// <summary>
  /// Gives every local scheme a category Id. A scheme whose Id exists on the server takes that
  /// server scheme's category Id. The rest are grouped by category FriendlyName, one category is
  /// created per name, and its returned Id is written to each scheme of the group. With a null
  /// category client the method returns an empty array and changes nothing.
  /// </summary>
  private async Task<IReadOnlyCollection<PropertyDescriptor>> updateCategories(IReadOnlyCollection<PropertyDescriptor> serverPropertySchemes, IReadOnlyCollection<PropertyDescriptor> propertySchemes, CancellationToken token)
  {
    if (_propertyCategoryClient == null)
      return Array.Empty<PropertyDescriptor>();

    var newpropertyScheme = new List<PropertyDescriptor>(16);

    //Serverside updates

    foreach (var propertyScheme in propertySchemes)
    {
      // Matching is by Id only; if several server schemes share an Id, the first one found
      // supplies the category.
      var existProperty = serverPropertySchemes.FirstOrDefault(x => x.Id == propertyScheme.Id);

      if (existProperty != null)
      {
        //Clientside updates
        propertyScheme.PropertyCategory.Id = existProperty.PropertyCategory.Id;

        continue;
      }

      newpropertyScheme.Add(propertyScheme);
    }

    // Example: new schemes A and B in category "Contacts" and C in "Work" form two groups, so two
    // categories are created below, and A and B share the first returned Id.
    var categoryItems = newpropertyScheme.GroupBy(x => x.PropertyCategory.FriendlyName);

    //Creating
    foreach (var group in categoryItems)
    {
      var categoryResult = await _propertyCategoryClient.CreateCategoryAsync(
                                     new CreateCategoryRequest { Category = new PropertyCategoryDescriptor { FriendlyName = group.Key } },
                                     cancellationToken: token);

      //Clientside updates 
      foreach (var property in group)
        property.PropertyCategory.Id = categoryResult.Category.Id;
    }

    return propertySchemes;
  }

  #endregion

  #region nested types

  private enum EntryType
  {
    Department,
    Person,
  }

  #endregion
}
