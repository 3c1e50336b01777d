/*
 * Value records for connection address, port, endpoint, session and password, plus an active flag
 * with a configuration Guid.
 */
using System;

namespace dralaria.driver.elsys.module.api.api_models;

internal record struct ConnectionSettings(string Ip, int Port, string EndPoint, string SessionId, string Password);

internal record struct Connection(bool IsActive, Guid ConfigurationId);
