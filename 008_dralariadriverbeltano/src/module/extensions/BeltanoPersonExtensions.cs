/*
 * Maps a Person's name parts into the nested save request for an ACS employee. Name goes to
 * FirstName, Patronymic to SecondName and Surname to LastName, each wrapped in NullableString.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.grpc.networkservicecore;

namespace dralaria.driver.beltano.module.extensions;

internal static class BeltanoPersonExtensions
{
    internal static AcsEmployeeSaveData ToAcsEmployee(this Person person)
    {
        // Only the three name fields are set; every other field of the save data keeps its
        // default.
        var data = new AcsEmployeeFullBase
        {
            SaveData = new AcsEmployeeSlimBase
            {
                FirstName = new NullableString{ Val = person.Bio.Name },
                SecondName = new NullableString{ Val = person.Bio.Patronymic },
                LastName = new NullableString{ Val = person.Bio.Surname },
            }
        };

        var saveData = new AcsEmployeeSaveData
        {
            SaveData = data
        };

        return saveData;
    }
}
