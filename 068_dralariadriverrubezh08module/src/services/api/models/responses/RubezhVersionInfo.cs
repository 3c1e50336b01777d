/*
 * Immutable pair of versions, BcpVersion and DbVersion. The constructor and Deconstruct both take
 * them in that order, so values can be built and split positionally.
 */
namespace dralaria.driver.rubezh_08.module.services.api.models.responses;

public readonly record struct RubezhVersionInfo
{
    public RubezhVersion BcpVersion { get; init; }
    public RubezhVersion DbVersion { get; init; }

    public RubezhVersionInfo(RubezhVersion BcpVersion, RubezhVersion DbVersion)
    {
        this.BcpVersion = BcpVersion;
        this.DbVersion = DbVersion;
    }

    public void Deconstruct(out RubezhVersion BcpVersion, out RubezhVersion DbVersion)
    {
        BcpVersion = this.BcpVersion;
        DbVersion = this.DbVersion;
    }
}
