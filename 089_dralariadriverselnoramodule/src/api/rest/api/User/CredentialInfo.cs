/*
 * Data-contract record describing one credential, with each serialised member name set to match
 * its property name.
 */
using System.Runtime.Serialization;

namespace dralaria.driver.selnora.module.api.rest.api.user;

/// <summary>
/// Under DataContractSerializer, only members marked DataMember are serialised, using the names
/// given here.
/// </summary>
[DataContract]
public record CredentialInfo
{
    [DataMember(Name = "Name")] 
    public string Name { get; set; }
    [DataMember(Name = "Type")] 
    public string Type { get; set; }
    [DataMember(Name = "VisitorPass")] 
    public bool VisitorPass { get; set; }
    [DataMember(Name = "CardNumber")] 
    public int CardNumber { get; set; }
    [DataMember(Name = "PinNumber")] 
    public int PinNumber { get; set; }
    /// <summary>
    /// Nullable, so a credential can have no site code, unlike the plain int in
    /// AddCredentialToUserRequest.
    /// </summary>
    [DataMember(Name = "SiteCode")] 
    public int? SiteCode { get; set; }
    [DataMember(Name = "Disabled")] 
    public bool Disabled { get; set; }
    [DataMember(Name = "Id")] 
    public int Id { get; set; }
    [DataMember(Name = "Enrolled")] 
    public bool Enrolled { get; set; }
    [DataMember(Name = "CardType")] 
    public int CardType { get; set; }
}
