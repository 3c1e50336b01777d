/*
 * Lets a model expose its object id as a string.
 */
namespace dralaria.driver.lpa.module.models;

public interface IGetLpaObject
{
    string GetObjectId();
}
