/*
 * Declares two factories: the API factory takes no arguments, while the client factory binds each
 * new client to a host string.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_strazh_driver.module.api.api_models;
using dralaria.driver.rubezh_strazh_driver.module.models;
using Timezone = dralaria.boilerplate.data.model.Timezone;

namespace dralaria.driver.rubezh_strazh_driver.module.api.interfaces;

public interface IRubezhStrazhApiFactory
{
    IRubezhStrazhApi CreateApi();
}


public interface IRubezhStrazhClientFactory
{
    IRubezhStrazhClient CreateClient(string host);
}
