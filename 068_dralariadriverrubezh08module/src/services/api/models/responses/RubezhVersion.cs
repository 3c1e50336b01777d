/*
 * Immutable two-part version holding a main and a sub number. It deconstructs into both parts and
 * prints as Main.Sub, for example 2.10.
 */
namespace dralaria.driver.rubezh_08.module.services.api.models.responses;

public readonly record struct RubezhVersion
{
    public byte Main { get; init; }
    public byte Sub { get; init; }

    public RubezhVersion(byte Main, byte Sub)
    {
        this.Main = Main;
        this.Sub = Sub;
    }

    public void Deconstruct(out byte Main, out byte Sub)
    {
        Main = this.Main;
        Sub = this.Sub;
    }

    public override string ToString() => $"{Main}.{Sub}";
}
