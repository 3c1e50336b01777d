/*
 * A device with its address and its branches; the list may be null.
 */
namespace dralaria.driver.solderel.module.api.models;

public record SoldeRelDevice
{
	public Guid SoldeRelDeviceId { get; set; }
	public string? Address { get; set; }
	public List<SoldeRelBranch>? SoldeRelBranches { get; set; }
}
