/*
 * Pairs a transport payload with a flag marking it as an answer.
 */
using dralaria.driver.perco.module.services.transports.models;
using System.Text.Json;

namespace dralaria.driver.perco.module.services.transports;

internal readonly record struct EventInfo<T>(bool IsAnswer, T Data);
