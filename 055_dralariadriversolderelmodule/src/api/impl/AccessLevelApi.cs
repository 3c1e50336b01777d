using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.api.models.data_contracts;
using dralaria.driver.solderel.module.interfaces;

using Microsoft.Extensions.Logging;

using dralaria.boilerplate.data.model;

namespace dralaria.driver.solderel.module.api.impl
{
    /// <summary>
    /// Implements access level API functionalities for managing access groups.
    /// </summary>
    public sealed class AccessLevelApi : BaseApi, IAccessLevelApi, IDisposable
    {
        /// <summary>
        /// The number of access groups that can be associated with a person.
        /// </summary>
        const int ACCESS_GROUP_COUNT = 8;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessLevelApi"/> class.
        /// </summary>
        /// <param name="api">The web service API.</param>
        /// <param name="logger">The logger.</param>
        public AccessLevelApi(IWebServiceApi api, ILogger logger) : base(api, logger){}

        /// <summary>
        /// Asynchronously assigns access groups to a person in a branch.
        /// </summary>
        /// <param name="person">The person to assign groups to.</param>
        /// <param name="branch">The branch containing the person.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>An API result indicating success or failure.</returns>
        public async Task<IApiResult> AssignGroups(Person person, IBranch branch, CancellationToken token)
        {
            // Groups are looked up for the person's branch, using the branch's API id rather than
            // any local id.
            var accessGroupResult = await Api.GetAllAccessGroupAsync(branch.ApiId, token);

            // A failed lookup is passed back unchanged, so no assignment request is sent.
            if (!accessGroupResult.Success)
                return accessGroupResult;

            var accessGroup = getAssociatedAccessGroups(person, accessGroupResult.Result);

            // Slot AG1 takes list entry 0, and so on up to AG8.
            return await Api.AddUpdateAccessGroupAsync(new AccessGroupsToAssignEmployee()
            {
                EmployeeId = person.Uid,
                CompanyID = branch.CompanyId,
                BranchID = branch.ApiId,
                AG1 = getGroupName(accessGroup, 0),
                AG2 = getGroupName(accessGroup, 1),
                AG3 = getGroupName(accessGroup, 2),
                AG4 = getGroupName(accessGroup, 3),
                AG5 = getGroupName(accessGroup, 4),
                AG6 = getGroupName(accessGroup, 5),
                AG7 = getGroupName(accessGroup, 6),
                AG8 = getGroupName(accessGroup, 7)
            }, token);
        }

        /// <summary>
        /// Retrieves a list of associated access groups for a person.
        /// </summary>
        /// <param name="person">The person.</param>
        /// <param name="accessGroups">The access groups.</param>
        /// <returns>An enumerable of associated access groups.</returns>
        private IEnumerable<AccessGroup> getAssociatedAccessGroups(Person person, IEnumerable<AccessGroup> accessGroups)
        {
            var result = new List<AccessGroup>(ACCESS_GROUP_COUNT);

            // Matches are collected in the order of the person's levels, then in the order the API
            // lists groups. A repeated level, or several groups with the same name, adds the same
            // name more than once.
            foreach (var level in person.AccessData.Levels)
                foreach (var group in accessGroups)
                    if (level.Name == group.Name)
                    {
                        result.Add(group);

                        // Stops at eight, the number of AG slots. For example, with ten matching
                        // levels only the first eight in level order are kept.
                        if (result.Count >= ACCESS_GROUP_COUNT)
                            return result;
                    }

            return result;
        }

        /// <summary>
        /// Gets the name of a group by its index.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="i">The index.</param>
        /// <returns>The group name.</returns>
        private string getGroupName(IEnumerable<AccessGroup> group, int i) =>
            group.Skip(i).FirstOrDefault().Name;

        /// <summary>
        /// Disposes the resources used by the <see cref="AccessLevelApi"/>.
        /// </summary>
        public void Dispose() { }
    }
}
