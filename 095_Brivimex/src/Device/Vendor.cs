namespace Brivimex.Device
{
    /// <summary>
    /// The constant's value differs from its name. Compare against Vendor.Brivimex and never
    /// against a literal that spells the name.
    /// </summary>
    public static class Vendor
    {
        public const string Brivimex = "PRS";
    }
}
