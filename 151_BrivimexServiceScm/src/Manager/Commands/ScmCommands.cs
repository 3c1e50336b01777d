/*
 * Defines the request and reply payloads for the service-control API. Each operation has an
 * Arguments class and a Response class carrying the same Name key, so a request and its reply are
 * paired by that string. The types fix the element type (ServiceDto, ServiceMutationDto and so
 * on), add a Pagination field where a lookup can be paged, and forward their constructor arguments
 * to base classes. Parameterless constructors let Newtonsoft.Json create an instance before it
 * sets properties. The modify reply is the one type that computes its content, by diffing a
 * current service list against an old one.
 */
using Newtonsoft.Json;
using Brivimex.Service.Installer.Dto;
using Brivimex.Service.Scm.Dto;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Linq;

namespace Brivimex.Service.Scm.Manager.Commands
{
    [Name("packages_get_registerable")]
    public class PackagesGetRegisterableResponse : EntityItems<PackageDto>
    {
        public PackagesGetRegisterableResponse()
        {
        }

        public PackagesGetRegisterableResponse(IEnumerable<PackageDto> items)
            : base(items)
        {
        }
    }

    /// <summary>
    /// Takes either one name or several; both forms go unchanged to the EntityNames base
    /// constructor.
    /// </summary>
    [Name("services_get")]
    public class ServicesGetArguments : EntityNames
    {
        public ServicesGetArguments()
        {
        }

        public ServicesGetArguments(string name)
            : base(name)
        {
        }

        public ServicesGetArguments(IEnumerable<string> names)
            : base(names)
        {
        }
    }

    [Name("services_get_by_categories")]
    public class ServicesGetByCategoriesArguments : EntityCategories
    {
        public ServicesGetByCategoriesArguments()
        {
        }

        /// <summary>
        /// Pagination defaults to null and is stored as given, while the category goes to
        /// EntityCategories.
        /// </summary>
        public ServicesGetByCategoriesArguments(string category, Pagination? pagination = default)
            : base(category)
        {
            this.Pagination = pagination;
        }

        public ServicesGetByCategoriesArguments(IEnumerable<string> categories, Pagination? pagination = default)
            : base(categories)
        {
            this.Pagination = pagination;
        }

        /// <summary>
        /// Serialized under the key pagination; null means the caller supplied none.
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination? Pagination { get; set; }
    }

    /// <summary>
    /// Shares its Name key with ServicesGetByCategoriesArguments, which pairs this reply with that
    /// request.
    /// </summary>
    [Name("services_get_by_categories")]
    public class ServicesGetByCategoriesResponse : EntityPageItems<ServiceDto>
    {
        public ServicesGetByCategoriesResponse()
        {
        }

        public ServicesGetByCategoriesResponse(ServiceDto item)
            : base(item)
        {
        }

        public ServicesGetByCategoriesResponse(IEnumerable<ServiceDto> items)
            : base(items)
        {
        }

        /// <summary>
        /// totalCount and pagination go to EntityPageItems with the items, so the reply carries a
        /// count separate from the items it holds.
        /// </summary>
        public ServicesGetByCategoriesResponse(IEnumerable<ServiceDto> items, int totalCount, Pagination? pagination)
            : base(items, totalCount, pagination)
        {
        }
    }

    [Name("services_get_by_correlation_data")]
    public class ServicesGetByCorrelationDataArguments : EntityCorrelationData
    {
        /// <summary>
        /// Converts any value with ToJson and stores the result as CorrelationData; no other field
        /// is set.
        /// </summary>
        public static ServicesGetByCorrelationDataArguments Create<TData>(TData data) => new ServicesGetByCorrelationDataArguments() { CorrelationData = data.ToJson() };

        public ServicesGetByCorrelationDataArguments()
        {
        }
    }

    [Name("services_get_by_correlation_data")]
    public class ServicesGetByCorrelationDataResponse : EntityItems<ServiceDto>
    {
        public ServicesGetByCorrelationDataResponse()
        {
        }

        public ServicesGetByCorrelationDataResponse(IEnumerable<ServiceDto> items)
            : base(items)
        {
        }
    }

    /// <summary>
    /// Reuses EntityNames for the lookup keys and adds a Pagination field, which
    /// ServicesGetArguments does not have.
    /// </summary>
    [Name("services_get_by_packages")]
    public class ServicesGetByPackagesArguments : EntityNames
    {
        public ServicesGetByPackagesArguments()
        {
        }

        /// <summary>
        /// Pagination is optional here, as in the categories lookup; omitting it leaves the
        /// property null.
        /// </summary>
        public ServicesGetByPackagesArguments(string name, Pagination? pagination = default)
            : base(name)
        {
            this.Pagination = pagination;
        }

        public ServicesGetByPackagesArguments(IEnumerable<string> names, Pagination? pagination = default)
            : base(names)
        {
            this.Pagination = pagination;
        }

        [JsonProperty(PropertyName = "pagination")]
        public Pagination? Pagination { get; set; }
    }

    [Name("services_get_by_packages")]
    public class ServicesGetByPackagesResponse : EntityPageItems<ServiceDto>
    {
        public ServicesGetByPackagesResponse()
        {
        }

        public ServicesGetByPackagesResponse(ServiceDto item)
            : base(item)
        {
        }

        public ServicesGetByPackagesResponse(IEnumerable<ServiceDto> items)
            : base(items)
        {
        }

        public ServicesGetByPackagesResponse(IEnumerable<ServiceDto> items, int totalCount, Pagination? pagination)
            : base(items, totalCount, pagination)
        {
        }
    }

    [Name("services_get")]
    public class ServicesGetResponse : EntityItems<ServiceDto>
    {
        public ServicesGetResponse()
        {
        }

        public ServicesGetResponse(IEnumerable<ServiceDto> items)
            : base(items)
        {
        }
    }

    /// <summary>
    /// Has no base class, so Pagination is its only payload.
    /// </summary>
    [Name("services_list")]
    public class ServicesListArguments
    {
        public ServicesListArguments()
        {
        }

        /// <summary>
        /// The parameter is non-nullable, but the property is nullable; only the parameterless
        /// constructor leaves Pagination null.
        /// </summary>
        public ServicesListArguments(Pagination pagination) => this.Pagination = pagination;

        [JsonProperty(PropertyName = "pagination")]
        public Pagination? Pagination { get; set; }
    }

    /// <summary>
    /// Carries ServiceDigestDto, unlike the other paged replies in this file, which all carry
    /// ServiceDto.
    /// </summary>
    [Name("services_list")]
    public class ServicesListResponse : EntityPageItems<ServiceDigestDto>
    {
        public ServicesListResponse()
        {
        }

        public ServicesListResponse(IEnumerable<ServiceDigestDto> items, int totalCount, Pagination? pagination)
            : base(items, totalCount, pagination)
        {
        }
    }

    /// <summary>
    /// Items are ServiceMutationDto values; the matching validator checks only that the list and
    /// each item are non-empty.
    /// </summary>
    [Name("services_modify")]
    public class ServicesModifyArguments : EntityItems<ServiceMutationDto>
    {
        public ServicesModifyArguments()
        {
        }

        public ServicesModifyArguments(ServiceMutationDto item)
            : base(item)
        {
        }

        public ServicesModifyArguments(IEnumerable<ServiceMutationDto> items)
            : base(items)
        {
        }
    }

    /// <summary>
    /// Holds a list of changes built from two snapshots rather than the service items themselves.
    /// </summary>
    [Name("services_modify")]
    public class ServicesModifyResponse : EntityModifications<ServiceDto>
    {
        public ServicesModifyResponse()
        {
        }

        /// <summary>
        /// Expects the service list after the change and the list before it. GetChanges receives
        /// Name as the key selector, so an entry named svc1 in old and one named svc1 in current
        /// share the key svc1.
        /// </summary>
        public ServicesModifyResponse(IEnumerable<ServiceDto> current, IEnumerable<ServiceDto> old)
        {
            // ToList materializes the result of GetChanges into a list when the object is
            // constructed.
            this.Changes = GetChanges(current, old, x => x.Name).ToList();
        }
    }

    /// <summary>
    /// Query text and optional pagination are both handled by EntityQueryByString and checked by
    /// EntityQueryByStringValidator.
    /// </summary>
    [Name("services_query")]
    public class ServicesQueryArguments : EntityQueryByString
    {
        public ServicesQueryArguments()
        {
        }

        public ServicesQueryArguments(string query, Pagination? pagination = default)
            : base(query, pagination)
        {
        }
    }

    [Name("services_query")]
    public class ServicesQueryResponse : EntityPageItems<ServiceDto>
    {
        public ServicesQueryResponse()
        {
        }

        public ServicesQueryResponse(IEnumerable<ServiceDto> items, int totalCount, Pagination? pagination)
            : base(items, totalCount, pagination)
        {
        }
    }

    /// <summary>
    /// Takes ServiceRegisterDto items but replies with ServiceDto items;
    /// ServiceRegisterDtoValidator checks each input item.
    /// </summary>
    [Name("services_register")]
    public class ServicesRegisterArguments : EntityItems<ServiceRegisterDto>
    {
        public ServicesRegisterArguments()
        {
        }

        public ServicesRegisterArguments(ServiceRegisterDto item)
            : base(item)
        {
        }

        public ServicesRegisterArguments(IEnumerable<ServiceRegisterDto> items)
            : base(items)
        {
        }
    }

    [Name("services_register")]
    public class ServicesRegisterResponse : EntityItems<ServiceDto>
    {
        public ServicesRegisterResponse()
        {
        }

        public ServicesRegisterResponse(IEnumerable<ServiceDto> items)
            : base(items)
        {
        }
    }

    /// <summary>
    /// Start and stop reply with ServiceInstanceDto rather than ServiceDto, the same type that the
    /// instance events in ScmEvents extend.
    /// </summary>
    [Name("services_start")]
    public class ServicesStartArguments : EntityItems<ServiceStartDto>
    {
        public ServicesStartArguments()
        {
        }

        public ServicesStartArguments(ServiceStartDto item)
            : base(item)
        {
        }

        public ServicesStartArguments(IEnumerable<ServiceStartDto> items)
            : base(items)
        {
        }
    }

    [Name("services_start")]
    public class ServicesStartResponse : EntityItems<ServiceInstanceDto>
    {
        public ServicesStartResponse()
        {
        }

        public ServicesStartResponse(IEnumerable<ServiceInstanceDto> items)
            : base(items)
        {
        }
    }

    /// <summary>
    /// Mirrors the start request, with ServiceStopDto items checked by ServiceStopDtoValidator.
    /// </summary>
    [Name("services_stop")]
    public class ServicesStopArguments : EntityItems<ServiceStopDto>
    {
        public ServicesStopArguments()
        {
        }

        public ServicesStopArguments(ServiceStopDto item)
            : base(item)
        {
        }

        public ServicesStopArguments(IEnumerable<ServiceStopDto> items)
            : base(items)
        {
        }
    }

    [Name("services_stop")]
    public class ServicesStopResponse : EntityItems<ServiceInstanceDto>
    {
        public ServicesStopResponse()
        {
        }

        public ServicesStopResponse(IEnumerable<ServiceInstanceDto> items)
            : base(items)
        {
        }
    }

    /// <summary>
    /// Takes plain names, as the get request does, and its arguments are checked by
    /// EntityNamesValidator.
    /// </summary>
    [Name("services_unregister")]
    public class ServicesUnregisterArguments : EntityNames
    {
        public ServicesUnregisterArguments()
        {
        }

        public ServicesUnregisterArguments(string name)
            : base(name)
        {
        }

        public ServicesUnregisterArguments(IEnumerable<string> names)
            : base(names)
        {
        }
    }

    [Name("services_unregister")]
    public class ServicesUnregisterResponse : EntityItems<ServiceDto>
    {
        public ServicesUnregisterResponse()
        {
        }

        public ServicesUnregisterResponse(IEnumerable<ServiceDto> items)
            : base(items)
        {
        }
    }
}
