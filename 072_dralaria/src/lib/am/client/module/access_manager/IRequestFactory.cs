/*
 * Declares factories for paged list requests of departments, levels, people and timezones, each
 * taking a page offset, a page size and an optional model object that may be left null.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.lib.am.client.module.access_manager;

public interface IRequestFactory
{
	Ixraren.Am.ListDepartmentsRequest CreateDepartmentRequest(int pageOffset, int pageSize, Department? department = null);
	Ixraren.Am.ListLevelsRequest CreateLevelRequest(int pageOffset, int pageSize, Level? level = null);
	Ixraren.Am.ListPeopleRequest CreatePeopleRequest(int pageOffset, int pageSize, Person? person = null);
	Ixraren.Am.ListTimezonesRequest CreateTimeZoneRequest(int pageOffset, int pageSize, Timezone? timezone = null);
}
