/*
 * Pairs a serial number with a Memory slice of biodata requests; record equality compares the
 * slice by its underlying region, not by element contents.
 */
namespace dralaria.driver.zkteco.module.services.server.models;

public record struct BiodataCompose
{
    public BiodataCompose(string SerialNumber, Memory<BiodataRequest> Data)
    {
        this.SerialNumber = SerialNumber;
        this.Data = Data;
    }

    public string SerialNumber { get; set; }
    public Memory<BiodataRequest> Data { get; set; }

    public readonly void Deconstruct(out string SerialNumber, out Memory<BiodataRequest> Data)
    {
        (SerialNumber, Data) = (this.SerialNumber, this.Data);
    }
}
