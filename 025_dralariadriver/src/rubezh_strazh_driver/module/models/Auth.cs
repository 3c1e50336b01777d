/*
 * Login request body; if login or password is null, Newtonsoft throws when writing or reading it.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class Auth
{
  [JsonProperty("login", Required = Required.Always)]
  public string Login { get; set; }
  [JsonProperty("password", Required = Required.Always)]
  public string Password { get; set; }
}
