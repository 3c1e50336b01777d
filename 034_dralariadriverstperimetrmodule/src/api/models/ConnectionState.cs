/*
 * Value record holding whether a connection is up.
 */
namespace dralaria.driver.st_perimetr.module.api.models;

record struct ConnectionState(bool IsConnected);
