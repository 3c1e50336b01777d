using Ixraren.Am;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager;

/// <summary>
/// Builds the paged list requests sent to the access system over gRPC. Each method takes the page
/// offset and an optional filter entity; when the filter is null, the request is built from the
/// offset alone. Callers page by raising the offset until the access system returns no more
/// results.
/// </summary>
internal interface IRequestFactory
{
    /// <summary>
    ///     Create department request.
    /// </summary>
    /// <param name="department">The <see cref="Department" />.</param>
    /// <param name="pageOffset">The page number.</param>
    /// <returns>The <see cref="ListDepartmentsRequest" />.</returns>
    ListDepartmentsRequest CreateDepartmentRequest(
        int pageOffset,
        Department? department = null);

    /// <summary>
    ///     Create level request.
    /// </summary>
    /// <param name="level">The <see cref="Level" />.</param>
    /// <param name="pageOffset">The page number.</param>
    /// <returns>The <see cref="ListLevelsRequest" />.</returns>
    ListLevelsRequest CreateLevelRequest(
        int pageOffset,
        Level? level = null);

    /// <summary>
    ///     Create people request.
    /// </summary>
    /// <param name="person">The <see cref="Person" />.</param>
    /// <param name="pageOffset">The page number.</param>
    /// <returns>The <see cref="ListPeopleRequest" />.</returns>
    ListPeopleRequest CreatePeopleRequest(
        int pageOffset,
        Person? person = null);

    /// <summary>
    ///     Create timezone request.
    /// </summary>
    /// <param name="timezone">The <see cref="Timezone" />.</param>
    /// <param name="pageOffset">The page number.</param>
    /// <returns>The <see cref="ListTimezonesRequest" />.</returns>
    ListTimezonesRequest CreateTimeZoneRequest(
        int pageOffset,
        Timezone? timezone = null);
}
