/*
 * Declares a mutable value record with an id, a name and a folderId.
 */
using System.Text.Json.Nodes;

namespace dralaria.driver.norrinix2.module.api;

public record struct AccessPoints
{
    public int id { get; set; }
    public string name { get; set; }
    public int folderId { get; set; }
}
