/*
 * A branch record tied to one device, with its own key and a stored last id.
 */
namespace dralaria.driver.solderel.module.api.models;

public record SoldeRelBranch
{
	public Guid SoldeRelBranchId { get; set; }
	public int ApiId { get; set; }
	public string? ApiName { get; set; }
	public string? CompanyName { get; set; }
	public long LastId { get; set; }

	public SoldeRelBranch()
	{
		// Every new branch gets a fresh random key unless one is set afterwards.
		this.SoldeRelBranchId = Guid.NewGuid();
	}

	public SoldeRelDevice? SoldeRelDevice { get; set; }
}
