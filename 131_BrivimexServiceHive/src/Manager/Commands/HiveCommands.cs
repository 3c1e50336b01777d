using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Brivimex.Hive;

namespace Brivimex.Service.Hive.Manager.Commands
{
    /// <summary>   Arguments to the discover command. </summary>
    [Name("nodes_discover")]
    public class NodesDiscoverArguments
    {
        /// <summary>   Type of node to discover. </summary>
        [JsonProperty(PropertyName = "type")]
        public NodeType? Type { get; set; }
    }

    /// <summary>   Response to the discover command. </summary>
    [Name("nodes_discover")]
    public class NodesDiscoverResponse : EntityItems<NodeInfo>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodesDiscoverResponse"/> class. </summary>
        public NodesDiscoverResponse()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesDiscoverResponse"/> class. </summary>
        /// <param name="item"> The item. </param>
        public NodesDiscoverResponse(NodeInfo item)
            : base(item)
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesDiscoverResponse"/> class. </summary>
        /// <param name="items">    The items. </param>
        public NodesDiscoverResponse(IEnumerable<NodeInfo> items)
            : base(items)
        {
        }
    }

    /// <summary>   Arguments to the get command. </summary>
    [Name("nodes_get")]
    public class NodesGetArguments : EntityNames
    {
        /// <summary>   Initializes a new instance of the <see cref="NodesGetArguments"/> class. </summary>
        public NodesGetArguments()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesGetArguments"/> class. </summary>
        /// <param name="name"> The name. </param>
        public NodesGetArguments(string name)
            : base(name)
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesGetArguments"/> class. </summary>
        /// <param name="names">    The names. </param>
        public NodesGetArguments(IEnumerable<string> names)
            : base(names)
        {
        }
    }

    /// <summary>   Arguments to the get by addresses command. </summary>
    [Name("nodes_get_by_addresses")]
    public class NodesGetByAddressesArguments : EntityAddresses
    {
        /// <summary>   Initializes a new instance of the <see cref="NodesGetByAddressesArguments"/> class. </summary>
        public NodesGetByAddressesArguments()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesGetByAddressesArguments"/> class. </summary>
        /// <param name="address">  The address. </param>
        public NodesGetByAddressesArguments(IPAddress address)
            : base(address)
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesGetByAddressesArguments"/> class. </summary>
        /// <param name="addresses">    The addresses. </param>
        public NodesGetByAddressesArguments(IEnumerable<IPAddress> addresses)
            : base(addresses)
        {
        }
    }

    /// <summary>   Response to the get by addresses command. </summary>
    [Name("nodes_get_by_addresses")]
    public class NodesGetByAddressesResponse : EntityItems<Dto.NodeDto>
    {
        /// <summary>   Initializes a new instance of the <see cref="NodesGetByAddressesResponse"/> class. </summary>
        public NodesGetByAddressesResponse()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesGetByAddressesResponse"/> class. </summary>
        /// <param name="item"> The item. </param>
        public NodesGetByAddressesResponse(Dto.NodeDto item)
            : base(item)
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesGetByAddressesResponse"/> class. </summary>
        /// <param name="items">    The items. </param>
        public NodesGetByAddressesResponse(IEnumerable<Dto.NodeDto> items)
            : base(items)
        {
        }
    }

    /// <summary>   Arguments to the get by categories command. </summary>
    [Name("nodes_get_by_categories")]
    public class NodesGetByCategoriesArguments : EntityCategories
    {
        /// <summary>   Initializes a new instance of the <see cref="NodesGetByCategoriesArguments"/> class. </summary>
        public NodesGetByCategoriesArguments()
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesGetByCategoriesArguments"/> class. </summary>
        /// <param name="category"> The category. </param>
        public NodesGetByCategoriesArguments(string category)
            : base(category)
        {
        }

        /// <summary>   Initializes a new instance of the <see cref="NodesGetByCategoriesArguments"/> class. </summary>
        /// <param name="categories">   The categories. </param>
        public NodesGetByCategoriesArguments(IEnumerable<string> categories)
            : base(categories)
        {
        }

       /// <summary>   Gets or sets the pagination. </summary>
       /// <value> The pagination. </value>
       [JsonProperty(PropertyName = "pagination")]
       public Pagination Pagination { get; set; } = null;
    }

    /// <summary>   Response to the get by categories command. </summary>
    [Name("nodes_get_by_categories")]
    public class NodesGetByCategoriesResponse : EntityPageItems<Dto.NodeDto>
    {
            /// <summary>   Initializes a new instance of the <see cref="NodesGetByCategoriesResponse"/> class. </summary>
            public NodesGetByCategoriesResponse()
            {
            }

            /// <summary>   Initializes a new instance of the <see cref="NodesGetByCategoriesResponse"/> class. </summary>
            /// <param name="items">        The items. </param>
            /// <param name="totalCount">   Number of totals. </param>
            /// <param name="pagination">   The pagination. </param>
            public NodesGetByCategoriesResponse(IEnumerable<Dto.NodeDto> items, int totalCount, Pagination pagination)
            : base(items, totalCount, pagination)
        {
        }
    }
}
