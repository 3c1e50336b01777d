/*
 * Tests DataTitrator over a real loopback TCP connection. Each test opens a TcpListener on a port
 * the system picks, calls Send with that port, and then checks what arrives or what is thrown. The
 * tests cover the XML blocks written for two titers, the refusal to send after Dispose, and a
 * fresh connection after the peer resets the old one.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.lib.data_titrator.model;
using dralaria.lib.data_titrator.service.impl;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.lib.data_titrator.Tests;

public class DataTitratorTests
{
    [Fact]
    public async Task Send_WritesEachTiterAsXmlBlockToTheListener()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        // The accept is started before Send, so the connection Send opens is already waited for.
        var accept = listener.AcceptTcpClientAsync();

        using var titrator = new DataTitrator(NullLogger<DataTitrator>.Instance);
        var data = new Dictionary<string, object> { ["Card"] = 42 };
        await titrator.Send("127.0.0.1", port, [new Titer("u1", "7", "Open", DateTime.Now, data), new Titer("u2", "8", "Close", DateTime.Now, data)], CancellationToken.None);

        using var client = await accept;
        var text = "";
        var buffer = new byte[4096];
        // TCP may split the bytes across reads, so reading goes on until the closing tag of the
        // second titer's terminal ("u2") has arrived.
        while (!text.Contains("u2</Terminal>"))
            text += Encoding.UTF8.GetString(buffer, 0, await client.GetStream().ReadAsync(buffer));
        listener.Stop();

        // Splitting on the tag gives one more piece than there are tags: two blocks give three
        // pieces, so subtracting one counts the blocks.
        Assert.Equal(2, text.Split("<TransactionBlock>").Length - 1);
        Assert.Contains("<Card>42</Card>", text);
        Assert.Contains("<FunctionNumber>7</FunctionNumber>", text);
        Assert.Contains("<FunctionName>Close</FunctionName>", text);
    }

    [Fact]
    public async Task Send_AfterDispose_Throws()
    {
        var titrator = new DataTitrator(NullLogger<DataTitrator>.Instance);
        titrator.Dispose();
        // Port 1 is never meant to be reached. The test passes only if the disposed titrator
        // throws ObjectDisposedException rather than a connection error.
        await Assert.ThrowsAsync<ObjectDisposedException>(async () =>
            await titrator.Send("127.0.0.1", 1, new Titer("u", "1", "n", DateTime.Now, new Dictionary<string, object>()), CancellationToken.None));
    }

    [Fact]
    public async Task Send_AfterThePeerDropped_ConnectsAgain()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        using var titrator = new DataTitrator(NullLogger<DataTitrator>.Instance);
        var titer = new Titer("u", "1", "n", DateTime.Now, new Dictionary<string, object>());
        await titrator.Send("127.0.0.1", port, titer, CancellationToken.None);
        using (var dropped = await listener.AcceptTcpClientAsync())
            dropped.Client.LingerState = new LingerOption(true, 0);

        // Gives the reset time to reach the titrator's socket before the next Send.
        await Task.Delay(100);

        var again = listener.AcceptTcpClientAsync();
        await titrator.Send("127.0.0.1", port, titer, CancellationToken.None); // the write fails
        await titrator.Send("127.0.0.1", port, titer, CancellationToken.None);
        // WaitAsync throws a TimeoutException unless the second Send opened a new connection
        // within one second.
        using var client = await again.WaitAsync(TimeSpan.FromSeconds(1));
        listener.Stop();
    }
}
